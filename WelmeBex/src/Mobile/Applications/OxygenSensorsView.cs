using System.Collections.Generic;
using System.Linq;
using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// The oxygen sensors the vehicle reports: voltage and short term fuel trim (mode 01 PIDs
	/// 14-1B), or equivalence ratio and voltage of a wide range sensor (PIDs 24-2B). The sensors sit
	/// two a bank when the vehicle supports PID 1D, else four.
	/// </summary>
	public class OxygenSensorsView : VehicleDataView
	{
		public OxygenSensorsView() : base(Strings.OxygenSensors, ImageLoader.Tabs.Monitors.OxygenSensors, ImageLoader.Tabs.Monitors.OxygenSensorsSelected) { }

		protected override IEnumerable<Section> Read()
		{
			var supported = Supported(1, 0x40);
			var perBank = supported.Contains(0x1D) ? 2 : 4;
			var section = new Section();
			foreach (var pid in supported.Where(p => p >= 0x14 && p <= 0x1B || p >= 0x24 && p <= 0x2B))
			{
				byte[] data;
				try { data = DiagnosticAnswers.Data(OBD2Device.Current.Query(string.Format("01{0:X2}", pid)), 1, pid, 2); }
				catch (ObdAnswerException) { continue; }
				var i = (pid & 0x0F) - 4;
				section.Add(new StyledStringElement(Strings.OxygenSensor(i / perBank + 1, i % perBank + 1), pid >= 0x24
					? Strings.EquivalenceRatio((data[0] * 256 + data[1]) / 32768.0, (data[2] * 256 + data[3]) / 8192.0)
					: Strings.OxygenSensorVoltage(data[0] / 200.0, data[1] == 0xFF ? (double?)null : (data[1] - 128) * 100 / 128.0)));
			}
			if (section.Count == 0) section.Add(new StyledStringElement(Strings.NotReported));
			return new[] { section };
		}
	}
}
