/*
 * Exercises trouble codes, the diagnostic report and the diagnostics tabs against a simulated
 * adapter. It also parses code answers directly. The Vehicle helper copies the sample vehicle.json
 * into Home after editing its answers, which are keyed by request. OpenTroubleCodes connects to
 * that vehicle and waits until the codes are read. RunReport then starts a report from that screen
 * and waits for its summary.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UIKit;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Commands.Codes;
using Xunit;

namespace WelmeBex.Tests
{
	public class DiagnosticsTests : ScreenTest
	{
		/// <summary>
		/// The sample vehicle with some answers changed, written into Home.
		/// </summary>
		private string Vehicle(Action<JsonObject> change)
		{
			var vehicle = JsonNode.Parse(File.ReadAllText("vehicle.json")).AsObject();
			change(vehicle);
			var path = Path.Combine(Home, "vehicle.json");
			File.WriteAllText(path, vehicle.ToJsonString());
			return path;
		}

		private void OpenTroubleCodes(string vehicleFile = "vehicle.json")
		{
			Start();
			AcceptStartupPrompts();
			StartAdapter(vehicleFile);
			Connect();
			Tap("Trouble Codes");
			// "Reading..." must be gone too, or the code lists could still be empty.
			Assert.True(Screen.WaitFor(s => s.Contains("Stored Codes") && !s.Contains("Reading...")), Screen.Text);
		}

		private static void RunReport(string found)
		{
			Tap("Diagnostics");
			Tap("tab Diagnostic Report");
			Tap("Run New Report");
			Assert.True(Screen.WaitFor(s => s.Contains(found)), Screen.Text);
		}

		[Fact]
		public void TroubleCodesShowsStoredAndPendingCodesAndClearsThemAfterConfirmation()
		{
			OpenTroubleCodes();
			var screen = Screen.Text;
			foreach (var code in new[] { "P0133: Powertrain", "P0171: Powertrain", "P0300: Powertrain" }) Assert.Contains(code, screen);
			Assert.Contains("GM Enhanced: locked", Tap("GM Enhanced"));
			Assert.Contains("** Clear Trouble Codes? **", Tap("Clear Codes"));
			// No clear request (service 04) is sent until the confirmation is answered.
			Assert.DoesNotContain("04", Adapter.Requests);
			Tap("Clear");
			Assert.True(Screen.WaitFor(s => s.Contains("No stored codes") && s.Contains("No pending codes")), Screen.Text);
		}

		/// <summary>
		/// The top two bits of each code's first byte choose the letter. For example, 0x01 gives
		/// P0, 0x41 gives C0, 0x91 gives B1, 0xC1 gives U0 and 0xF0 gives U3. A pair of 00 00 is
		/// padding, so five codes come from two lines.
		/// </summary>
		[Fact]
		public void CodesDecodeTheirSystemAndDigits()
		{
			var codes = TroubleCode.Parse(ObdAnswer.Parse("43 01 33 41 23 91 23\n43 C1 23 F0 0A 00 00"));
			Assert.Equal(new[] { "P0133", "C0123", "B1123", "U0123", "U300A" }, codes.Select(c => c.Code));
			Assert.Equal(new[] { "Powertrain", "Chassis", "Body", "Network", "Network" }, codes.Select(c => c.System));
		}

		[Fact]
		public void NoDataMeansNoCodes()
		{
			// Without answers for 03 and 07 the adapter reports no data, which must show as empty
			// lists rather than as an error.
			OpenTroubleCodes(Vehicle(v => { v.Remove("03"); v.Remove("07"); }));
			Assert.Contains("No stored codes", Screen.Text);
			Assert.Contains("No pending codes", Screen.Text);
		}

		[Fact]
		public void CodesOfSeveralEcusShowTheirEcu()
		{
			// The answers come from two ECUs, 7E8 with two codes and 7E9 with one, and each code
			// is labelled with its ECU. P0300 comes from the unchanged answer, which has no
			// header, and is listed without an ECU.
			OpenTroubleCodes(Vehicle(v => v["03"] = new JsonArray("7E8 06 43 02 01 33 01 71", "7E9 04 43 01 07 00")));
			var screen = Screen.Text;
			foreach (var code in new[] { "P0133: Powertrain, ECU 7E8", "P0171: Powertrain, ECU 7E8", "P0700: Powertrain, ECU 7E9", "P0300: Powertrain\n" }) Assert.Contains(code, screen);
		}

		[Fact]
		public void ClearRefusedByTheVehicleIsShownAndTheCodesStay()
		{
			// 7F is a negative response to service 04, so the codes must remain after the message
			// is dismissed.
			OpenTroubleCodes(Vehicle(v => v["04"] = "7F 04 22"));
			Tap("Clear Codes");
			Tap("Clear");
			Assert.True(Screen.WaitFor(s => s.Contains("The vehicle refused to clear the OBD-II codes.")), Screen.Text);
			Tap("OK");
			Assert.True(Screen.WaitFor(s => s.Contains("P0133") && !s.Contains("Reading...")), Screen.Text);
		}

		[Fact]
		public void DiagnosticReportRunsIsStoredAndSharedByMail()
		{
			// These extra answers let all seven report items find something.
			OpenTroubleCodes(Vehicle(v => { v["020200"] = "42 02 00 01 33"; v["0500"] = "45 00 C0 00 00 00"; v["0600"] = "46 00 C0 00 00 01"; }));
			RunReport("7 of 7 items found.");
			Tap("Store Report");
			Assert.True(Screen.WaitFor(s => s.Contains("] 1G1JC5444R7252367: 7 items on")), Screen.Text);
			Tap("Menu");
			var mail = Tap("[ 7 Items on");
			Assert.Contains("Subject: Diagnostic Report", mail);
			Assert.Contains("Attachment: DiagnosticReport.txt", mail);
			Assert.DoesNotContain("** Mail **", Tap("Send"));
		}

		[Fact]
		public void ReportItemInErrorIsShownAndTheReportCompletes()
		{
			OpenTroubleCodes();
			// With the unchanged sample vehicle, the freeze frame item fails with NO DATA, yet the
			// report still finishes with 4 items.
			RunReport("4 of 7 items found.");
			var screen = Screen.Text;
			Assert.Contains("Freeze Frame: error Error: The adapter answered NO DATA.", screen);
			Assert.Contains("Monitor Status: complete MIL on, 2 codes", screen);
		}

		/// <summary>
		/// A report run without a connection completes with 0 items found. Afterwards, a freeze
		/// frame answer with no stored code completes but is not counted, so the total is 6 of 7.
		/// </summary>
		[Fact]
		public void AReportCountsNoItemThatFoundNothing()
		{
			Start();
			AcceptStartupPrompts();
			Tap("Trouble Codes");
			RunReport("0 of 7 items found.");
			Assert.Contains("PID Results: complete Not connected to a vehicle", Tap("Discard"));
			StartAdapter(Vehicle(v => { v["020200"] = "42 02 00 00 00"; v["0500"] = "45 00 C0 00 00 00"; v["0600"] = "46 00 C0 00 00 01"; }));
			Connect();
			Tap("Run New Report");
			Assert.True(Screen.WaitFor(s => s.Contains("6 of 7 items found.")), Screen.Text);
			Assert.Contains("Freeze Frame: complete No freeze frame stored", Screen.Text);
		}

		[Fact]
		public void DiagnosticsTabsShowTheFreezeFrameAndLivePIDs()
		{
			OpenTroubleCodes(Vehicle(v => { v["020200"] = "42 02 00 01 33"; v["020C00"] = "42 0C 00 1A F8"; }));
			Tap("Diagnostics");
			Tap("tab Freeze Frame");
			Assert.True(Screen.WaitFor(s => s.Contains("Trouble Code: P0133") && s.Contains("Engine RPM: 1726 rpm")), Screen.Text);
			Tap("tab PID Grid");
			Assert.True(Screen.WaitFor(s => s.Contains("Min 1726 rpm")), Screen.Text);
		}
	}
}
