/*
 * Checks the Monitor screen's four tabs and Vehicle Information against small vehicle files
 * written by the vehicle helper. It also decodes VIN and readiness answers directly. Each value on
 * screen is computed from the answers with the OBD-II formulas, and disconnecting must clear the
 * shown results.
 */
using System.IO;
using System.Linq;
using UIKit;
using WelmeBex.OBD2;
using Xunit;

namespace WelmeBex.Tests
{
	public class MonitorsTests : ScreenTest
	{
		/// <summary>
		/// Single quotes let the JSON be written inside a verbatim string; they are replaced by
		/// double quotes before writing.
		/// </summary>
		private string vehicle(string json)
		{
			var file = Path.Combine(Home, "vehicle.json");
			File.WriteAllText(file, json.Replace('\'', '"'));
			return file;
		}

		[Fact]
		public void MonitorShowsTheFourTabsDecodedFromTheVehicle()
		{
			Start();
			AcceptStartupPrompts();
			// 0101 ends in 07 65 04, so the engine is spark ignition, the catalyst is complete and
			// evaporative is incomplete. 0114 gives 0xB4 / 200 = 0.900 V with a trim of 0x8C × 100
			// / 128 − 100 ≈ 9.4 %. 0601 is a two-frame answer of 11 bytes with value 0x0174 = 372
			// and max 0x01F4 = 500, both in units of 0.001 V.
			StartAdapter(vehicle(@"{
				'0100': '7E8 06 41 00 80 00 18 00',
				'0101': '7E8 06 41 01 00 07 65 04',
				'0114': '7E8 04 41 14 B4 8C',
				'0115': '7E8 04 41 15 5A FF',
				'0600': '7E8 06 46 00 80 00 00 00',
				'0601': ['7E8 10 0B 46 01 01 0B 01 74', '7E8 21 00 00 01 F4 00 00 00'] }"));
			Connect();
			Tap("Monitor");
			var screen = Tap("Monitor Tests, Oxygen Sensors, On-board Tests, Vehicle Information");
			foreach (var tab in new[] { "Monitor Tests (selected)", "Oxygen Sensors", "On-board Tests", "Vehicle Information" })
				Assert.Contains("] tab " + tab + "\n", screen);
			Assert.Contains("] iPad/MainView/list.png\n", screen);
			Assert.True(Screen.WaitFor(s => s.Contains("Evaporative System: Incomplete")), Screen.Text);
			Assert.Contains("Spark Ignition", Screen.Text);
			Assert.Contains("Catalyst: Complete", Screen.Text);
			Assert.Contains("Heated Catalyst: Not Supported", Screen.Text);
			Tap("tab Oxygen Sensors");
			// A trim byte of FF on sensor 2 means no trim, so only the voltage is shown.
			Assert.True(Screen.WaitFor(s => s.Contains("Bank 1 Sensor 1: 0.900 V, short term fuel trim 9.4 %") && s.Contains("Bank 1 Sensor 2: 0.450 V\n")), Screen.Text);
			Tap("tab On-board Tests");
			Assert.True(Screen.WaitFor(s => s.Contains("Monitor $01 Test $01: 0.372 V (min 0, max 0.5): Pass")), Screen.Text);
			OBD2Device.Disconnect();
			Assert.True(Screen.WaitFor(s => s.Contains("Not connected to a vehicle") && !s.Contains("0.372")), Screen.Text);
		}

		[Fact]
		public void VehicleInformationShowsTheVinOfASegmentedAnswerAndWhatIsNotReported()
		{
			// Each answer starts with its byte count in hex, 014 = 20 for the VIN and 013 = 19 for
			// the calibration IDs. This is followed by numbered segments. Requests that have no
			// answer show "Not reported".
			Start();
			AcceptStartupPrompts();
			StartAdapter(vehicle(@"{
				'0100': '41 00 80 00 00 00',
				'0902': ['014', '0: 49 02 01 31 47 31', '1: 4A 43 35 34 34 34 52', '2: 37 32 35 32 33 36 37'],
				'0904': ['013', '0: 49 04 01 31 32 33', '1: 34 35 36 37 38 39 30', '2: 41 42 43 44 45 46'] }"));
			Assert.Contains("Not connected to a vehicle", Tap("Vehicle Information"));
			Connect();
			Assert.True(Screen.WaitFor(s => s.Contains("VIN: 1G1JC5444R7252367")), Screen.Text);
			Assert.Contains("Calibration IDs: 1234567890ABCDEF\n", Screen.Text);
			Assert.Contains("Calibration Verification Numbers: Not reported\n", Screen.Text);
			Assert.Contains("ECU Name: Not reported\n", Screen.Text);
		}

		[Fact]
		public void AMultiFrameVinReadsTheSameInTheClassicAndTheCanHeaderForm()
		{
			// The classic form pads the first line with three 00 bytes before the 17 characters.
			// The CAN form uses a first frame with length 0x14, then consecutive frames 21 and 22.
			foreach (var answer in new[] {
				"49 02 01 00 00 00 31\n49 02 02 47 31 4A 43\n49 02 03 35 34 34 34\n49 02 04 52 37 32 35\n49 02 05 32 33 36 37",
				"7E8 10 14 49 02 01 31 47 31\n7E8 21 4A 43 35 34 34 34 52\n7E8 22 37 32 35 32 33 36 37" })
				Assert.Equal("1G1JC5444R7252367", DiagnosticAnswers.Identification(ObdAnswer.Parse(answer), 2));
		}

		[Fact]
		public void ACompressionIgnitionMonitorSupportedButIncomplete()
		{
			bool compressionIgnition;
			// Byte B 0x08 marks compression ignition and leaves misfire unsupported. In byte C
			// 0x09, NMHC catalyst and boost pressure are supported, and D 0x01 leaves NMHC
			// incomplete. Spark-ignition monitors such as Catalyst are then omitted.
			var monitors = DiagnosticAnswers.Readiness(new byte[] { 0x00, 0x08, 0x09, 0x01 }, out compressionIgnition).ToDictionary(m => m.Key, m => m.Value);
			Assert.True(compressionIgnition);
			Assert.Equal(MonitorState.Incomplete, monitors["NMHC Catalyst"]);
			Assert.Equal(MonitorState.Complete, monitors["Boost Pressure"]);
			Assert.Equal(MonitorState.NotSupported, monitors["Misfire"]);
			Assert.False(monitors.ContainsKey("Catalyst"));
		}
	}
}
