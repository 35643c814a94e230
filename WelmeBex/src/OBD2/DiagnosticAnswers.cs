using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WelmeBex.OBD2
{
	public enum MonitorState
	{
		NotSupported,
		Complete,
		Incomplete
	}

	/// <summary>
	/// One on-board test result of mode 06: its monitor and test ids, and its value and limits in
	/// the test's unit.
	/// </summary>
	public class OnBoardTest
	{
		public OnBoardTest(int monitorId, int testId, double value, double minimum, double maximum, string unit)
		{
			MonitorId = monitorId;
			TestId = testId;
			Value = value;
			Minimum = minimum;
			Maximum = maximum;
			Unit = unit;
		}

		public int MonitorId { get; private set; }
		public int TestId { get; private set; }
		public double Value { get; private set; }
		public double Minimum { get; private set; }
		public double Maximum { get; private set; }
		public string Unit { get; private set; }
		public bool Passed => Minimum <= Value && Value <= Maximum;
	}

	/// <summary>
	/// Decodes the answers of the vehicle's monitors (mode 01 PID 01), on-board tests (mode 06) and
	/// vehicle information (mode 09), SAE J1979.
	/// </summary>
	public static class DiagnosticAnswers
	{
		private static readonly string[] ContinuousMonitors = { "Misfire", "Fuel System", "Components" };
		private static readonly string[] SparkMonitors = { "Catalyst", "Heated Catalyst", "Evaporative System", "Secondary Air System", "A/C Refrigerant", "Oxygen Sensor", "Oxygen Sensor Heater", "EGR System" };
		private static readonly string[] CompressionMonitors = { "NMHC Catalyst", "NOx/SCR Monitor", null, "Boost Pressure", null, "Exhaust Gas Sensor", "PM Filter", "EGR/VVT System" };

		// Mode 06 unit and scaling ids: one count and its unit; an id from 0x80 up is the same, signed.
		private static readonly Dictionary<int, Tuple<double, string>> Scalings = new Dictionary<int, Tuple<double, string>>
		{
			{ 0x01, Tuple.Create(1.0, "") },
			{ 0x02, Tuple.Create(0.1, "") },
			{ 0x03, Tuple.Create(0.01, "") },
			{ 0x04, Tuple.Create(0.001, "") },
			{ 0x0A, Tuple.Create(0.000122, " V") },
			{ 0x0B, Tuple.Create(0.001, " V") },
			{ 0x0C, Tuple.Create(0.01, " V") },
			{ 0x0E, Tuple.Create(0.001, " A") },
			{ 0x10, Tuple.Create(1.0, " ms") },
			{ 0x24, Tuple.Create(1.0, " counts") },
			{ 0x2F, Tuple.Create(0.01, " %") },
		};

		/// <summary>
		/// The bytes of the answer to one request, from the given offset of the line where the reply's
		/// service and item bytes are. In the classic form every line repeats them with a frame number;
		/// in the CAN form they come once (after a byte count line or length byte, left out) and the
		/// lines after carry on the data.
		/// </summary>
		public static byte[] Data(List<ObdAnswerLine> lines, int service, int item, int from)
		{
			var data = new List<byte>();
			var started = false;
			foreach (var b in lines.Select(l => l.Bytes))
			{
				var at = -1;
				for (var i = 0; i + 1 < b.Length && at < 0 && (i == 0 || !started); i++)
					if (b[i] == 0x40 + service && b[i + 1] == item) at = i;
				if (at >= 0) data.AddRange(b.Skip(at + from));
				else if (started) data.AddRange(b);
				started |= at >= 0;
			}
			return data.ToArray();
		}

		/// <summary>
		/// The readiness monitors from the data bytes A-D of mode 01 PID 01: byte B holds the
		/// continuous monitors (bits 0-2 supported, 4-6 incomplete) and the ignition (bit 3 set:
		/// compression), bytes C and D that ignition's monitors (supported, incomplete).
		/// </summary>
		public static List<KeyValuePair<string, MonitorState>> Readiness(byte[] data, out bool compressionIgnition)
		{
			var monitors = new List<KeyValuePair<string, MonitorState>>();
			Action<string, int, int> add = (name, supported, incomplete) => monitors.Add(new KeyValuePair<string, MonitorState>(name,
				(supported & 1) == 0 ? MonitorState.NotSupported : (incomplete & 1) == 0 ? MonitorState.Complete : MonitorState.Incomplete));
			compressionIgnition = (data[1] & 0x08) != 0;
			for (var i = 0; i < 3; i++) add(ContinuousMonitors[i], data[1] >> i, data[1] >> (i + 4));
			var names = compressionIgnition ? CompressionMonitors : SparkMonitors;
			for (var i = 0; i < 8; i++) if (names[i] != null) add(names[i], data[2] >> i, data[3] >> i);
			return monitors;
		}

		/// <summary>
		/// The test records of a mode 06 answer (CAN form), each 9 bytes: monitor id, test id, unit
		/// and scaling id, then value, minimum and maximum of two bytes each.
		/// </summary>
		public static List<OnBoardTest> OnBoardTests(byte[] records)
		{
			var tests = new List<OnBoardTest>();
			for (var at = 0; at + 9 <= records.Length; at += 9)
			{
				var r = records.Skip(at).Take(9).ToArray();
				Tuple<double, string> scaling;
				if (!Scalings.TryGetValue(r[2] & 0x7F, out scaling)) scaling = Tuple.Create(1.0, "");
				Func<int, double> value = i => (r[2] >= 0x80 ? (short)(r[i] << 8 | r[i + 1]) : r[i] << 8 | r[i + 1]) * scaling.Item1;
				tests.Add(new OnBoardTest(r[0], r[1], value(3), value(5), value(7), scaling.Item2));
			}
			return tests;
		}

		/// <summary>
		/// A vehicle information item of mode 09 as text: the VIN (02), the calibration IDs (04, 16
		/// characters each), the calibration verification numbers (06, 4 bytes each, in hex) or the
		/// ECU name (0A). Empty when the answer holds none.
		/// </summary>
		public static string Identification(List<ObdAnswerLine> lines, int item)
		{
			var data = Data(lines, 9, item, 3);
			var size = item == 4 ? 16 : item == 6 ? 4 : Math.Max(data.Length, 1);
			var parts = new List<string>();
			for (var at = 0; at + size <= data.Length; at += size)
			{
				var part = data.Skip(at).Take(size).ToArray();
				parts.Add(item == 6 ? BitConverter.ToString(part).Replace("-", "") : Encoding.ASCII.GetString(part.Where(b => b != 0).ToArray()).Trim());
			}
			return string.Join(", ", parts);
		}
	}
}
