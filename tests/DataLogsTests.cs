/*
 * Covers the Data Logs list, deleting logs and stored reports, recording, saving readings, sharing
 * by mail and the map views of a log. WriteLog puts CSV files into Documents/Logs before the app
 * starts, using the same header the app writes. One test sets SIMULATED_LOCATION_ROUTE so that
 * recorded rows carry a fixed position. Dispose clears that variable so later tests do not see the
 * route.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UIKit;
using WelmeBex.Mobile.Applications;
using WelmeBex.Utilities.VehicleManagement;
using Xunit;

namespace WelmeBex.Tests
{
	public class DataLogsTests : ScreenTest
	{
		private string Logs => Path.Combine(Home, "Documents", "Logs");

		/// <summary>
		/// Writes the header line first, so a call with no rows gives a log that holds only its
		/// header.
		/// </summary>
		private void WriteLog(string name, params string[] rows)
		{
			Directory.CreateDirectory(Logs);
			File.WriteAllLines(Path.Combine(Logs, name), new[] { "Time,Latitude,Longitude,Engine RPM (rpm)" }.Concat(rows));
		}

		public override void Dispose()
		{
			Environment.SetEnvironmentVariable("SIMULATED_LOCATION_ROUTE", null);
			base.Dispose();
		}

		/// <summary>
		/// A log row is listed before any vehicle is known. The "Select a Data Log" root appears
		/// only after connecting, and only once the Data Logs screen is opened again.
		/// </summary>
		[Fact]
		public void TheListHasARowPerLogAndARootOnlyForAKnownVehicle()
		{
			WriteLog("a.csv");
			WriteLog("b.csv");
			Start();
			AcceptStartupPrompts();
			var list = Screen.Text;
			Assert.Contains("] a.csv\n", list);
			Assert.Contains("] b.csv\n", list);
			StartAdapter();
			Connect();
			Assert.DoesNotContain("Select a Data Log", Screen.Text);
			Assert.Contains("] Select a Data Log: >", Tap("Data Logs"));
		}

		/// <summary>
		/// Adding a second vehicle gives two roots. The regex captures the item number of each, and
		/// tapping the second one must open a working recording screen.
		/// </summary>
		[Fact]
		public void TheSecondVehiclesRootIsFilled()
		{
			Start();
			AcceptStartupPrompts();
			VehicleManagementBase.Current.Vehicles.Add(new Vehicle("1FTEW1E53JKE00001"));
			StartAdapter();
			Connect();
			// Group 1 is the bracketed item number, used below as the tap target.
			var roots = Regex.Matches(Tap("Data Logs"), @"\[(\d+)\] Select a Data Log");
			Assert.Equal(2, roots.Count);
			Assert.Contains("] Start Recording\n", Screen.Do("tap " + roots[1].Groups[1].Value));
		}

		[Fact]
		public void DeleteRemovesADataLogAndAStoredReportFromTheirLists()
		{
			WriteLog("a.csv");
			WriteLog("b.csv");
			WriteLog("c.csv");
			var reports = Path.Combine(Home, "Documents", "DiagnosticReports");
			Directory.CreateDirectory(reports);
			// A stored report whose DiagnosticItemsFound of 3 and Created of "today" show as "X: 3
			// items on today".
			File.WriteAllText(Path.Combine(reports, "1.json"), "{\"VehicleItemId\":\"1\",\"VIN\":\"X\",\"Report\":{\"Created\":\"today\",\"DiagnosticItemsFound\":3}}");
			Start();
			AcceptStartupPrompts();
			Assert.DoesNotContain("a.csv", Screen.Do("delete " + Number("a.csv")));
			Assert.False(File.Exists(Path.Combine(Logs, "a.csv")));
			Tap("c.csv");
			Tap("Open in Maps");
			// Deleting b.csv from the Maps page keeps c.csv selected.
			var maps = Screen.Do("delete " + Number("b.csv"));
			Assert.Contains("] c.csv: (selected)\n", maps);
			Assert.DoesNotContain("b.csv", maps);
			Screen.Do("back");
			Screen.Do("back");
			Tap("Trouble Codes");
			Tap("Diagnostics");
			Tap("tab Diagnostic Report");
			Assert.True(Screen.WaitFor(s => s.Contains("X: 3 items on today")), Screen.Text);
			Tap("Menu");
			Assert.DoesNotContain("[ 3 Items on today ]", Screen.Do("delete " + Number("[ 3 Items on today ]")));
			Assert.Empty(Directory.GetFiles(reports));
			Assert.DoesNotContain("X: 3 items on today", Screen.Do("back"));
		}

		/// <summary>
		/// The route file has a single point, so every row ends with that position. The header
		/// follows the order of the chosen items, Vehicle Speed then Engine RPM. The sample vehicle
		/// supplies 50 km/h and 1726 rpm.
		/// </summary>
		[Fact]
		public void RecordingWritesAHeaderAndALinePerPollOfTheChosenItems()
		{
			File.WriteAllLines(Path.Combine(Home, "route.txt"), new[] { "52.520000,13.405000" });
			Environment.SetEnvironmentVariable("SIMULATED_LOCATION_ROUTE", Path.Combine(Home, "route.txt"));
			Start();
			AcceptStartupPrompts();
			Preferences.SetPreference(AppPreferences.DataLogging_LoggedItems, "Vehicle Speed,Engine RPM");
			StartAdapter();
			Connect();
			Tap("Data Logs");
			Tap("Select a Data Log");
			Assert.Contains("Recording ", Tap("Start Recording"));
			var file = Directory.GetFiles(Logs).Single();
			// More than three lines means the header plus at least three polls before stopping.
			Assert.True(Screen.WaitFor(s => File.ReadAllLines(file).Length > 3), Screen.Text);
			Tap("Stop Recording");
			var lines = File.ReadAllLines(file);
			Assert.Equal("Time,Latitude,Longitude,Vehicle Speed (km/h),Engine RPM (rpm)", lines[0]);
			Assert.All(lines.Skip(1), l => Assert.EndsWith(",52.520000,13.405000,50,1726", l));
			Assert.Contains("] " + Path.GetFileName(file) + "\n", Screen.Do("back"));
		}

		[Fact]
		public void SavedReadingsShareByEmailAndTheLastLogDeletes()
		{
			Start();
			AcceptStartupPrompts();
			StartAdapter();
			Connect();
			Tap("Save Readings");
			Tap("Save");
			Assert.True(Screen.WaitFor(s => s.Contains(".csv\n")), Screen.Text);
			var file = Path.GetFileName(Directory.GetFiles(Logs).Single());
			// Two lines means the header and one saved reading.
			Assert.Equal(2, File.ReadAllLines(Path.Combine(Logs, file)).Length);
			Tap(file);
			Tap("Share");
			var mail = Tap("Log E-mail");
			Assert.Contains("Subject: Log Email\n", mail);
			Assert.Contains("Attachment: " + file + "\n", mail);
			Assert.DoesNotContain("** Mail **", Tap("Send"));
			Tap("Done");
			// The log is the last one, so deleting it empties the folder and returns to the list
			// with only "Save Readings".
			var list = Tap("Trash");
			Assert.DoesNotContain(".csv", list);
			Assert.Contains("] Save Readings\n", list);
			Assert.Empty(Directory.GetFiles(Logs));
		}

		/// <summary>
		/// The path is coloured over the range of the logged item. The RPM of 0 at the first point
		/// and 9000 at the second get the two end colours of that range.
		/// </summary>
		[Fact]
		public void ALogOpensOnTheMapsPageWithItsPathColouredInTheItemsRange()
		{
			WriteLog("drive.csv", "2024-05-01 10:00:00.000,52.520000,13.405000,0", "2024-05-01 10:00:01.000,52.520300,13.405200,9000");
			Start();
			AcceptStartupPrompts();
			Tap("drive.csv");
			var map = Tap("Open in Maps");
			Assert.Contains("== Maps ==", map);
			Assert.Contains("] drive.csv: (selected)\n", map);
			Assert.Contains("Path of 2 points, coloured by Engine RPM (rpm):\n(0, 368) #00007F\n(149, 0) #7F0000\n", map);
		}

		/// <summary>
		/// The display mode chosen on the Maps page is kept across a terminate and start, and the
		/// Overlay View uses it too.
		/// </summary>
		[Fact]
		public void TheDisplayModeChosenOnTheMapsPageShowsOnTheMapViewsAfterARestart()
		{
			WriteLog("drive.csv", "2024-05-01 10:00:00.000,52.520000,13.405000,0");
			Start();
			AcceptStartupPrompts();
			Tap("drive.csv");
			Assert.Contains("Map: Standard\n", Tap("Open in Maps"));
			Assert.Contains("Map: Satellite\n", Tap("( ) Satellite"));
			UIApplication.Terminate();
			Start();
			Tap("drive.csv");
			Assert.Contains("Map: Satellite\n", Tap("Open in Overlay View"));
		}

		[Fact]
		public void ALogWithoutPositionsSaysSo()
		{
			// Latitude and longitude are empty, so the log has readings but no position to draw.
			WriteLog("garage.csv", "2024-05-01 10:00:00.000,,,800");
			Start();
			AcceptStartupPrompts();
			Tap("garage.csv");
			Assert.Contains("This log has no positions.", Tap("Open in Overlay View"));
		}
	}
}
