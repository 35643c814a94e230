/*
 * Checks the main screen after a fresh start, and the answers given to watch requests sent through
 * the screen's "watch" command. Each test starts the app and accepts the start-up prompts; the
 * watch tests also connect to an adapter on a local port and feed it a location route through the
 * SIMULATED_LOCATION_ROUTE variable. Dispose clears that variable before the shared cleanup, so
 * later tests start with no route.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UIKit;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.OBD2;
using Xunit;

namespace WelmeBex.Tests
{
	public class ShellTests : ScreenTest
	{
		public override void Dispose()
		{
			Environment.SetEnvironmentVariable("SIMULATED_LOCATION_ROUTE", null);
			base.Dispose();
		}

		[Fact]
		public void StartShowsTheMenuBesideTheDataLogs()
		{
			Start();
			AcceptStartupPrompts();
			var screen = Screen.Text;
			foreach (var entry in new[] { "Connect", "Data Logs: (active)", "Quick Log", "Dashboard", "Monitor", "Trouble Codes", "Vehicle Information", "Directory View 1", "Help & Support", "Configuration" })
				Assert.Contains("] " + entry + "\n", screen);
			// Beside the menu, the detail pane opens on the Logs page with its list image and
			// heading.
			Assert.Matches(@"\[\[ detail \]\]\n  == Logs ==\n  \[\d+\] iPad/MainView/list.png\n  Recorded Data Logs", screen);
			Assert.Same(WelmeBex.Mobile.Applications.ThemeManager.OBDFusionBlue, WelmeBex.Mobile.Applications.ThemeManager.General.OBDFusionBlue);
		}

		[Fact]
		public void HelpOpensTheUsersGuide()
		{
			Start();
			AcceptStartupPrompts();
			Assert.Contains("== Help ==", Tap("Help & Support"));
			Tap("Using the Manual");
			Assert.Contains(ApplicationConstants.UsersGuide, UIApplication.SharedApplication.OpenedUrls);
		}

		[Fact]
		public void DirectoryViewOpensItsPageThenHighlightsDashboard()
		{
			Start();
			AcceptStartupPrompts();
			var screen = Tap("Directory View 1");
			// Tapping the directory entry opens its page in the browser and moves the highlight to
			// Dashboard.
			Assert.Contains("https://partner.example/blog/obdfusion/", UIApplication.SharedApplication.OpenedUrls);
			Assert.Contains("] Dashboard: (active)", screen);
			Assert.Contains("] Data Logs\n", screen);
		}

		[Fact]
		public void TheWatchIsAnsweredFromWhatTheAppReads()
		{
			// The route holds one position, so the parked place reported later is exactly these
			// coordinates.
			File.WriteAllLines(Path.Combine(Home, "route.txt"), new[] { "52.520000,13.405000" });
			Environment.SetEnvironmentVariable("SIMULATED_LOCATION_ROUTE", Path.Combine(Home, "route.txt"));
			Start();
			AcceptStartupPrompts();
			StartAdapter();
			Connect();
			Assert.Contains("(watch reply: Value = true)", Screen.Do("watch GetIsConnnected"));
			Tap("Dashboard");
			// The RPM reading comes from the adapter's vehicle file; the watch must return the
			// same text the dashboard shows.
			Assert.True(Screen.WaitFor(s => s.Contains("] Engine RPM: 1726 rpm\n")), Screen.Text);
			Assert.Contains("(watch reply: Engine RPM = 1726 rpm)", Screen.Do("watch ReadPid 010C"));
			Tap("Data Logs");
			Tap("Messages, Trip Meters and Graphing");
			Tap("tab Trips");
			// Waits until the trip meter has counted a small but non-zero distance before ending
			// the trip.
			Assert.True(Screen.WaitFor(s => Regex.IsMatch(s, @"Distance: 0\.0[1-9] mi")), Screen.Text);
			// Disconnecting ends the trip and records where and when it ended, which the next
			// requests read back.
			OBD2Device.Disconnect();
			var meters = Regex.Match(Screen.Text, @"Distance: (.*)\n.*Time: (.*)\n.*Fuel: (.*)\n");
			// The watch's trip statistics must equal the meters captured from the screen.
			Assert.Contains($"(watch reply: Distance = {meters.Groups[1]}, Time = {meters.Groups[2]}, Fuel = {meters.Groups[3]})", Screen.Do("watch GetLastTripStats"));
			Assert.Contains("(watch reply: Value = false)", Screen.Do("watch GetIsConnnected"));
			// An unrecognised request gets an error reply naming it instead of being ignored.
			Assert.Contains("(watch reply: Error = Unknown request: Sleep)", Screen.Do("watch Sleep"));
			// Where and when the connection ended is kept across a restart.
			var parked = Regex.Match(Screen.Do("watch GetLastParkedInformation"), @"\(watch reply: Latitude = 52\.520000, Longitude = 13\.405000, Time = \d{4}-\d\d-\d\d \d\d:\d\d:\d\d\)");
			Assert.True(parked.Success, Screen.Text);
			UIApplication.Terminate();
			Start();
			Assert.Contains(parked.Value, Screen.Do("watch GetLastParkedInformation"));
		}

		[Fact]
		public void TheWatchIsToldWhatTheAppHasNotReadOrTheNewestStoredReport()
		{
			Start();
			AcceptStartupPrompts();
			// Before any report or parked position exists, each request answers with an error
			// text.
			Assert.Contains("(watch reply: Error = No diagnostic report has run)", Screen.Do("watch GetVehicleHealth"));
			Assert.Contains("(watch reply: Error = No parked position is kept)", Screen.Do("watch GetLastParkedInformation"));
			var reports = Path.Combine(Home, "Documents", "DiagnosticReports");
			Directory.CreateDirectory(reports);
			// Two stored reports are written, and the reply must carry the items of report 2,
			// written last.
			foreach (var (id, codes) in new[] { ("1", "none"), ("2", "stored P0133") })
				File.WriteAllText(Path.Combine(reports, id + ".json"), "{\"VehicleItemId\":\"" + id + "\",\"Report\":{\"Items\":[\"Monitor Status: MIL off\",\"Trouble Codes: " + codes + "\"]}}");
			Assert.Contains("(watch reply: Monitor Status = MIL off, Trouble Codes = stored P0133)", Screen.Do("watch GetVehicleHealth"));
		}
	}
}
