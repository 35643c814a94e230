/*
 * Describes the parameters the app can request from the vehicle, and the values read from them.
 * Each PID pairs its mode and code, which form the request text, with a decoder that turns the
 * answer's data bytes into a metric value. Decode checks the byte count before it runs the
 * decoder. PIDs holds the standard mode 01 set and gathers it into All by reflection, and the
 * device filters All by the codes the vehicle supports. A decoded value travels with its PID and
 * time in PIDDataItem, and each polling round's items reach listeners through
 * PIDFrameCompletedEventArgs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// A parameter the vehicle reports: its request (mode and code), name, metric unit, range and
	/// how its data bytes decode to a value.
	/// </summary>
	public sealed class PID : IEquatable<PID>
	{
		/// <summary>
		/// Gets only the data bytes, without the answer's mode and code bytes, and may assume there
		/// are at least DataBytes of them.
		/// </summary>
		private readonly Func<byte[], double> decode;

		public PID(int mode, int code, string name, string unit, double minimum, double maximum, int dataBytes, Func<byte[], double> decode)
		{
			Mode = mode;
			Code = code;
			Name = name;
			Unit = unit;
			Minimum = minimum;
			Maximum = maximum;
			DataBytes = dataBytes;
			this.decode = decode;
		}

		public int Mode { get; private set; }
		public int Code { get; private set; }
		public string Name { get; private set; }
		public string Unit { get; private set; }
		public double Minimum { get; private set; }
		public double Maximum { get; private set; }
		public int DataBytes { get; private set; }

		/// <summary>
		/// Two uppercase hex digits each: mode 1 and code 0x0C give "010C".
		/// </summary>
		public string Request => string.Format("{0:X2}{1:X2}", Mode, Code);

		/// <summary>
		/// The value of the data bytes that follow the answer's mode and code bytes.
		/// </summary>
		public double Decode(byte[] data)
		{
			// A short answer fails here with a FormatException instead of an index error inside
			// the lambda; extra bytes are ignored.
			if (data.Length < DataBytes) throw new FormatException(string.Format("{0} needs {1} data bytes, got {2}.", Request, DataBytes, data.Length));
			return decode(data);
		}

		/// <summary>
		/// PIDs are equal by mode and code alone, and the hash Mode * 256 + Code stays distinct for
		/// every code from 0 to 255.
		/// </summary>
		public bool Equals(PID other) => other != null && other.Mode == Mode && other.Code == Code;
		public override bool Equals(object obj) => Equals(obj as PID);
		public override int GetHashCode() => Mode * 256 + Code;
		public override string ToString() => Request;
	}

	/// <summary>
	/// The standard mode 01 PIDs (SAE J1979) the app reads.
	/// </summary>
	public static class PIDs
	{
		/// <summary>
		/// A big-endian two-byte value as a double, so the divisions below keep their fractions.
		/// </summary>
		private static double Word(byte[] d) => d[0] * 256 + d[1];

		public static readonly PID EngineLoad = new PID(1, 0x04, "Engine Load", "%", 0, 100, 1, d => d[0] * 100.0 / 255);
		public static readonly PID CoolantTemperature = new PID(1, 0x05, "Coolant Temperature", "°C", -40, 215, 1, d => d[0] - 40);
		public static readonly PID FuelPressure = new PID(1, 0x0A, "Fuel Pressure", "kPa", 0, 765, 1, d => d[0] * 3);
		public static readonly PID IntakeManifoldPressure = new PID(1, 0x0B, "Intake Manifold Pressure", "kPa", 0, 255, 1, d => d[0]);
		/// <summary>
		/// Bytes 0x1A 0xF8 give 6904 / 4 = 1726 rpm.
		/// </summary>
		public static readonly PID EngineRpm = new PID(1, 0x0C, "Engine RPM", "rpm", 0, 16383.75, 2, d => Word(d) / 4);
		public static readonly PID VehicleSpeed = new PID(1, 0x0D, "Vehicle Speed", "km/h", 0, 255, 1, d => d[0]);
		/// <summary>
		/// 0x80 gives 128 / 2 - 64 = 0 degrees.
		/// </summary>
		public static readonly PID TimingAdvance = new PID(1, 0x0E, "Timing Advance", "°", -64, 63.5, 1, d => d[0] / 2.0 - 64);
		public static readonly PID IntakeAirTemperature = new PID(1, 0x0F, "Intake Air Temperature", "°C", -40, 215, 1, d => d[0] - 40);
		public static readonly PID MassAirFlow = new PID(1, 0x10, "Mass Air Flow", "g/s", 0, 655.35, 2, d => Word(d) / 100);
		public static readonly PID ThrottlePosition = new PID(1, 0x11, "Throttle Position", "%", 0, 100, 1, d => d[0] * 100.0 / 255);
		public static readonly PID RunTime = new PID(1, 0x1F, "Run Time Since Start", "s", 0, 65535, 2, Word);
		public static readonly PID DistanceWithMil = new PID(1, 0x21, "Distance with MIL On", "km", 0, 65535, 2, Word);
		public static readonly PID FuelLevel = new PID(1, 0x2F, "Fuel Level", "%", 0, 100, 1, d => d[0] * 100.0 / 255);
		public static readonly PID BarometricPressure = new PID(1, 0x33, "Barometric Pressure", "kPa", 0, 255, 1, d => d[0]);
		public static readonly PID ControlModuleVoltage = new PID(1, 0x42, "Control Module Voltage", "V", 0, 65.535, 2, d => Word(d) / 1000);
		public static readonly PID AmbientAirTemperature = new PID(1, 0x46, "Ambient Air Temperature", "°C", -40, 215, 1, d => d[0] - 40);
		public static readonly PID FuelRate = new PID(1, 0x5E, "Engine Fuel Rate", "L/h", 0, 3276.75, 2, d => Word(d) / 20);

		/// <summary>
		/// This must stay below the PID fields, because static initializers run in textual order
		/// and a PID declared after it would still be null here. Only fields of type PID are taken,
		/// so All itself is skipped.
		/// </summary>
		public static readonly PID[] All = typeof(PIDs).GetFields().Where(f => f.FieldType == typeof(PID)).Select(f => (PID)f.GetValue(null)).ToArray();

		public static PID FromRequest(string request) => All.FirstOrDefault(p => p.Request == request);
	}

	/// <summary>
	/// One decoded value of a PID, in its metric unit.
	/// </summary>
	public class PIDDataItem
	{
		public PIDDataItem(PID pid, double value, DateTime time)
		{
			PID = pid;
			Value = value;
			Time = time;
		}

		public PID PID { get; private set; }
		public double Value { get; private set; }
		public DateTime Time { get; private set; }
	}

	/// <summary>
	/// The values of one round of polling.
	/// </summary>
	public class PIDFrameCompletedEventArgs : EventArgs
	{
		public PIDFrameCompletedEventArgs(PIDDataItem[] items)
		{
			// A round holds only the PIDs whose answer carried their mode, their code and enough
			// data bytes, so a PID that was asked for may be missing.
			PIDDataItems = items;
		}

		public PIDDataItem[] PIDDataItems { get; private set; }
	}
}
