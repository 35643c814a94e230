/*
 * Covers Quick Log, the logging setup, the message log, the trip meter and the graphing tab.
 * OpenLogsTabs starts and connects the app, then opens the combined messages, trips and graphing
 * screen. Preferences set before connecting decide which items Quick Log records. The last test
 * feeds TripMeters directly to check how distance and time add up.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UIKit;
using WelmeBex.Mobile.Applications;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Logging;
using Xunit;

namespace WelmeBex.Tests
{
	public class LogsTests : ScreenTest
	{
		private string Logs => Path.Combine(Home, "Documents", "Logs");

		private void OpenLogsTabs()
		{
			Start();
			AcceptStartupPrompts();
			StartAdapter();
			Connect();
			Tap("Data Logs");
			Tap("Messages, Trip Meters and Graphing");
		}

		[Fact]
		public void QuickLogRecordsAtOnceAndTheSetUpRemembersTheChoice()
		{
			Start();
			AcceptStartupPrompts();
			StartAdapter();
			Connect();
			Assert.Contains("Recording ", Tap("Quick Log"));
			var file = Directory.GetFiles(Logs).Single();
			// More than two lines means the header and at least two rows.
			Assert.True(Screen.WaitFor(s => File.ReadAllLines(file).Length > 2), Screen.Text);
			Assert.Contains("] Start Recording\n", Tap("Stop Recording"));
			Assert.Equal("Time,Latitude,Longitude,Engine RPM (rpm),Vehicle Speed (km/h),Throttle Position (%),Coolant Temperature (°C)", File.ReadAllLines(file)[0]);
			Tap("Logging Setup");
			Tap("Choose Items");
			Tap("Engine RPM");
			Tap("Throttle Position");
			Tap("Coolant Temperature");
			Screen.Do("back");
			Assert.Contains("] Item 1: Vehicle Speed\n", Screen.Text);
			var quickLog = Screen.Do("back");
			Assert.Contains("] Vehicle Speed: km/h\n", quickLog);
			Assert.DoesNotContain("Engine RPM", quickLog);
			Assert.Equal("Vehicle Speed", Preferences.GetPreference(AppPreferences.DataLogging_LoggedItems, null));
		}

		[Fact]
		public void WithNothingChosenQuickLogRecordsNothing()
		{
			Start();
			AcceptStartupPrompts();
			// An empty preference, unlike a missing one, means no items are chosen.
			Preferences.SetPreference(AppPreferences.DataLogging_LoggedItems, "");
			StartAdapter();
			Connect();
			var screen = Tap("Quick Log");
			Assert.Contains("Not Recording", screen);
			Assert.Contains("No items are chosen for logging.", screen);
			Assert.False(Directory.Exists(Logs) && Directory.GetFiles(Logs).Any());
		}

		[Fact]
		public void TheMessageLogShowsTheAdapterTrafficAndSendsTheDebugInformation()
		{
			OpenLogsTabs();
			// " 0100 > " marks the first request sent to the adapter.
			Assert.Contains(" 0100 > ", Screen.Text);
			Tap("Action");
			Type("Problem", "gauges freeze");
			var mail = Tap("Send");
			Assert.Contains("Subject: Debug Information\n", mail);
			Assert.Contains("gauges freeze", mail);
			Assert.Contains("Attachment: ", mail);
			Assert.DoesNotContain("** Mail **", Tap("Send"));
		}

		[Fact]
		public void TheTripMeterCountsWhileDrivingAndResetsAfterTheConfirmation()
		{
			// Some distance must be counted while connected. The meter must still show it after a
			// disconnect and restart, and only "Yes" on the confirmation clears it.
			OpenLogsTabs();
			Tap("tab Trips");
			Assert.True(Screen.WaitFor(s => Regex.IsMatch(s, @"Distance: 0\.0[1-9] mi")), Screen.Text);
			OBD2Device.Disconnect();
			UIApplication.Terminate();
			Start();
			Tap("Messages, Trip Meters and Graphing");
			Assert.Matches(@"Distance: 0\.0[1-9] mi", Tap("tab Trips"));
			Tap("Reset Trip Meter");
			Assert.Contains("] Distance: 0.00 mi\n", Tap("Yes"));
			Assert.Contains("] Time: 0:00:00\n", Screen.Text);
		}

		[Fact]
		public void TheResetWarnsOfLostDataOnlyWhenTheDeviceIsOnNoWifiNetwork()
		{
			OpenLogsTabs();
			Tap("tab Trips");
			Assert.Contains("no WiFi is connected", Tap("Reset Trip Meter"));
			Tap("No");
			// Joining a network removes the warning. The finally block leaves no network joined
			// for later tests.
			SystemConfiguration.CaptiveNetwork.Join("Home");
			try { Assert.Contains("Reset the current trip meter?", Tap("Reset Trip Meter")); }
			finally { SystemConfiguration.CaptiveNetwork.Join(null); }
		}

		[Fact]
		public void TheLogsTabsShowTheLoggedValuesOnTheGraphingTab()
		{
			OpenLogsTabs();
			var tabs = Screen.Text;
			Assert.Contains("] tab Files\n", tabs);
			Tap("tab Graphing");
			// 31.07 mph is the sample vehicle's 50 km/h.
			Assert.True(Screen.WaitFor(s => s.Contains("] Vehicle Speed: 31.07 mph\n")), Screen.Text);
		}

		/// <summary>
		/// At a constant 72 km/h, the gaps of 5, 5 and 5 seconds are counted, while the 30-second
		/// gap between 10 and 40 is not. That gives 15 seconds, and 72 × 15 / 3600 = 0.3 km.
		/// </summary>
		[Fact]
		public void TripDistanceIsTheSpeedOverTheTimeBetweenPolls()
		{
			var meters = new TripMeters();
			var start = DateTime.Now;
			foreach (var seconds in new[] { 0, 5, 10, 40, 45 })
				meters.HandlePidItemCompleted(new[] { new PIDDataItem(PIDs.VehicleSpeed, 72, start.AddSeconds(seconds)) });
			Assert.Equal(0.3, meters.Distance, 6);
			Assert.Equal(TimeSpan.FromSeconds(15), meters.Time);
		}
	}
}
