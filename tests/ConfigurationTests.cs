/*
 * Drives the Configuration pages through the screen helpers. It checks that each preference page
 * keeps its change across UIApplication.Terminate and Start, and that the chosen unit system
 * converts values. It also checks that exported zips and JSON files, imported from the Files
 * folder or Dropbox, restore vehicles, user PIDs, trip meters and preferences as the import
 * options direct. Files and preferences a test needs are written under Home before Start, so the
 * app finds them at launch.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using UIKit;
using WelmeBex.Mobile.Applications;
using WelmeBex.OBD2;
using WelmeBex.Utilities.VehicleManagement;
using Xunit;

namespace WelmeBex.Tests
{
	public class ConfigurationTests : ScreenTest
	{
		/// <summary>
		/// The import page's "Files folder" choice reads from this folder under Documents.
		/// </summary>
		string ImportFolder => Path.Combine(Home, "Documents", "Settings", "Import");

		static void Back() => Screen.Do("back");

		/// <summary>
		/// Sets a switch of the import options to the state wanted.
		/// </summary>
		static void SetOption(string caption, bool on)
		{
			// The switch is tapped only when the screen shows the opposite state. For example,
			// asking for off while "Keep existing vehicles: on" is shown taps it once. A caption
			// not shown at all is left alone.
			if (Screen.Text.Contains(caption + ": " + (on ? "off" : "on"))) Tap(caption);
		}

		/// <summary>
		/// Import Settings from the Files folder, through the options to Done.
		/// </summary>
		static void ImportFromFiles(bool keepVehicles = true, bool keepPreferences = true, bool replacePreferences = false, bool keepModules = true)
		{
			// Every call starts at the Configuration page and ends back there after Done.
			Tap("Import Settings");
			Tap("Files");
			Tap("Files folder");
			Tap("OK");
			SetOption("Keep existing vehicles", keepVehicles);
			SetOption("Keep existing preferences", true); // Replace preferences shows when keeping is turned off
			SetOption("Keep existing preferences", keepPreferences);
			SetOption("Replace preferences", replacePreferences);
			SetOption("Keep existing modules", keepModules);
			Tap("Done");
		}

		[Fact]
		public void EachPreferencePageKeepsWhatChangedOnItAfterARestart()
		{
			Start();
			AcceptStartupPrompts();
			Tap("Configuration");
			Tap("General");
			Tap("Keep Screen On");
			Back();
			Tap("Units");
			// Choosing a unit system returns to Configuration, which is why Communications is
			// tapped next without Back.
			Tap("Metric");
			Tap("Communications");
			Type("Wi-Fi Host", "127.0.0.1");
			Back();
			Tap("Advanced");
			// Turning this switch on asks for confirmation, and YES accepts it.
			Tap("Disable J1850");
			Tap("YES");
			Back();
			UIApplication.Terminate();
			Start();
			Tap("Configuration");
			// Keep Screen On was tapped once before the restart, so it now reads off.
			Assert.Contains("Keep Screen On While Connected: off", Tap("General"));
			Back();
			Assert.Contains("Metric: (selected)", Tap("Units"));
			Back();
			Assert.Contains("Wi-Fi Host: 127.0.0.1", Tap("Communications"));
			Back();
			Assert.Contains("Disable J1850 Safe Mode: on", Tap("Advanced"));
		}

		[Fact]
		public void TheUnitsChosenConvertValues()
		{
			Start();
			AcceptStartupPrompts();
			Tap("Configuration");
			Tap("Units");
			Tap("Metric");
			string unit;
			// Metric leaves km/h as it is. Under US, 100 km/h divided by 1.609344 gives 62.137
			// mph, which matches 62.1 to one decimal place.
			Assert.Equal(100, UnitConversion.Convert(100, "km/h", UnitsPreferencesHandlers.UnitSystem, out unit));
			Assert.Equal("km/h", unit);
			Tap("Units");
			Tap("US");
			Assert.Equal(62.1, UnitConversion.Convert(100, "km/h", UnitsPreferencesHandlers.UnitSystem, out unit), 1);
			Assert.Equal("mph", unit);
		}

		[Fact]
		public void AnExportedZipImportedFromTheFilesFolderRestoresAChangedPreference()
		{
			// This is set before Start, so the export made below records Metric.
			Preferences.SetPreference(AppPreferences.Defaults_UnitSystemPreference, "Metric");
			Start();
			AcceptStartupPrompts();
			Tap("Configuration");
			Tap("Export Settings");
			Tap("Done");
			Assert.Contains("Exported WelmeBexSettings.zip", Screen.Text);
			Tap("OK");
			var zip = Path.Combine(Home, "Documents", "Settings", "Export", "WelmeBexSettings.zip");
			using (var archive = ZipFile.OpenRead(zip))
			using (var prefs = new StreamReader(archive.GetEntry("WelmeBexPrefs.txt").Open()))
				Assert.Contains("UnitSystem\nMetric\n", prefs.ReadToEnd());
			// The preference is changed to US after the export, so only the import can bring
			// Metric back. Turning keepPreferences off lets the imported value win.
			Preferences.SetPreference(AppPreferences.Defaults_UnitSystemPreference, "US");
			Directory.CreateDirectory(ImportFolder);
			File.Copy(zip, Path.Combine(ImportFolder, "WelmeBexSettings.zip"));
			ImportFromFiles(keepPreferences: false);
			Assert.Equal(UnitSystem.Metric, UnitsPreferencesHandlers.UnitSystem);
		}

		[Fact]
		public void AFileWithNothingToImportIsRefused()
		{
			Directory.CreateDirectory(ImportFolder);
			// A JSON object with no keys gives the import nothing to apply.
			File.WriteAllText(Path.Combine(ImportFolder, "empty.json"), "{}");
			Start();
			AcceptStartupPrompts();
			Tap("Configuration");
			Tap("Import Settings");
			Tap("Files");
			Tap("Files folder");
			Assert.Contains("Nothing to import in empty.json", Tap("OK"));
		}

		[Fact]
		public void EachImportOptionKeepsOrReplacesItsOwnSettings()
		{
			// The zip contents are laid out on disk, and CreateFromDirectory then stores them as
			// Vehicles, UserPids and TripStatistics entries next to the preferences file.
			var zipped = Path.Combine(Home, "zipped");
			Directory.CreateDirectory(Path.Combine(zipped, "Vehicles"));
			Directory.CreateDirectory(Path.Combine(zipped, "UserPids"));
			Directory.CreateDirectory(Path.Combine(zipped, "TripStatistics"));
			File.WriteAllText(Path.Combine(zipped, "WelmeBexPrefs.txt"), "UnitSystem\nMetric\n");
			File.WriteAllText(Path.Combine(zipped, "Vehicles", "car.xml"), "new");
			File.WriteAllText(Path.Combine(zipped, "UserPids", "pid.xml"), "new");
			// A distance of 1.609344 km is 1.00 mi, and PT1M is a one-minute duration. The
			// existing meters at 528 are twice these values.
			File.WriteAllText(Path.Combine(zipped, "TripStatistics", "car.xml"), "<TripMeters Distance='1.609344' Time='PT1M' Fuel='0' />");
			Directory.CreateDirectory(ImportFolder);
			ZipFile.CreateFromDirectory(zipped, Path.Combine(ImportFolder, "settings.zip"));
			var car = Path.Combine(Home, "Library", "Vehicles", "car.xml");
			var pid = Path.Combine(Home, "Library", "UserPids", "pid.xml");
			Directory.CreateDirectory(Path.GetDirectoryName(car));
			Directory.CreateDirectory(Path.GetDirectoryName(pid));
			File.WriteAllText(car, "old");
			File.WriteAllText(pid, "old");
			File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(Home, "Library", "TripStatistics")).FullName, "car.xml"), "<TripMeters Distance='3.218688' Time='PT2M' Fuel='0' />");
			Preferences.SetPreference(AppPreferences.Defaults_UnitSystemPreference, "US");
			Preferences.SetPreference("Other", "set");
			Start();
			AcceptStartupPrompts();
			Tap("Configuration");
			// The vehicle's current trip meters are shown in miles because UnitSystem is US.
			Assert.Contains("Distance = 2.00 mi", Screen.Do("watch GetLastTripStats"));

			ImportFromFiles();
			// With every keep option on, the import changes nothing, and a key absent from the
			// import (Other) stays too.
			Assert.Equal(new[] { "old", "old", "US", "set" }, new[] { File.ReadAllText(car), File.ReadAllText(pid), Preferences.GetPreference("UnitSystem", null), Preferences.GetPreference("Other", null) });
			Assert.Contains("Distance = 2.00 mi, Time = 0:02:00", Screen.Do("watch GetLastTripStats"));

			// Replacing the vehicles replaces their trip meters too, which the known vehicle reads again.
			ImportFromFiles(keepVehicles: false);
			// Only the vehicle file changes here. The user PID and the preferences stay as they
			// were, so the distance still shows in miles.
			Assert.Equal(new[] { "new", "old", "US" }, new[] { File.ReadAllText(car), File.ReadAllText(pid), Preferences.GetPreference("UnitSystem", null) });
			Assert.Contains("Distance = 1.00 mi, Time = 0:01:00", Screen.Do("watch GetLastTripStats"));

			ImportFromFiles(keepModules: false);
			// Turning modules off replaces the user PID file while preferences are still kept.
			Assert.Equal(new[] { "new", "US" }, new[] { File.ReadAllText(pid), Preferences.GetPreference("UnitSystem", null) });

			ImportFromFiles(keepPreferences: false);
			// Without keeping, imported preferences overwrite matching keys, so UnitSystem becomes
			// Metric, but Other survives.
			Assert.Equal(new[] { "Metric", "set" }, new[] { Preferences.GetPreference("UnitSystem", null), Preferences.GetPreference("Other", null) });

			ImportFromFiles(keepPreferences: false, replacePreferences: true);
			// Replacing drops every preference the import does not contain, so Other is removed.
			Assert.Null(Preferences.GetPreference("Other", null));
		}

		[Fact]
		public void DropboxLinksSyncsTheLogsImportsAndUnlinks()
		{
			Directory.CreateDirectory(Path.Combine(Home, "Documents", "Logs"));
			// A log written before Start is expected to be uploaded when the account is linked.
			File.WriteAllText(Path.Combine(Home, "Documents", "Logs", "trip.csv"), "Time,RPM\n1,800\n");
			Start();
			AcceptStartupPrompts();
			Tap("Configuration");
			Tap("Cloud Sync Settings");
			Tap("Link to DropBox Account");
			Type("Email", "driver@example.com");
			Tap("Allow");
			Back();
			var screen = Tap("Cloud Sync Settings");
			Assert.Contains("DropBox Paired to: driver@example.com", screen);
			Assert.Contains("Dropbox Sync: Nothing to sync", screen);
			// The linked account's files live under Home/Dropbox/<email>/OBDTool, which is where
			// the log should appear.
			var dropbox = Path.Combine(Home, "Dropbox", "driver@example.com", "OBDTool");
			Assert.True(File.Exists(Path.Combine(dropbox, "Logs", "trip.csv")));

			Back();
			File.WriteAllText(Path.Combine(Home, "prefs.json"), "{ \"UnitSystem\": \"Metric\" }");
			// Dropbox imports are read from Settings/Import inside that folder.
			Directory.CreateDirectory(Path.Combine(dropbox, "Settings", "Import"));
			File.Copy(Path.Combine(Home, "prefs.json"), Path.Combine(dropbox, "Settings", "Import", "prefs.json"));
			Tap("Import Settings");
			Tap("Dropbox");
			Tap("prefs.json");
			SetOption("Keep existing preferences", false);
			Tap("Done");
			Assert.Equal(UnitSystem.Metric, UnitsPreferencesHandlers.UnitSystem);

			Tap("Cloud Sync Settings");
			Tap("Unlink Dropbox Account");
			Assert.False(AppDelegate.DropboxSession.IsLinked);
		}

		[Fact]
		public void AVehicleAndItsDeletionSurviveARestartAndAnExportThenImport()
		{
			Start();
			AcceptStartupPrompts();
			StartAdapter();
			Connect();
			OBD2Device.Disconnect();
			UIApplication.Terminate();
			Start();
			Tap("Configuration");
			Assert.Contains("] 1G1JC5444R7252367: >\n", Tap("Vehicles"));
			Back();
			Tap("Export Settings");
			Tap("Done");
			Tap("OK");
			Tap("Vehicles");
			Tap("1G1JC5444R7252367");
			Tap("Delete Vehicle");
			UIApplication.Terminate();
			Start();
			Tap("Configuration");
			// The deletion is expected to persist across the restart.
			Assert.DoesNotContain("1G1JC5444R7252367", Tap("Vehicles"));
			Back();
			Directory.CreateDirectory(ImportFolder);
			File.Copy(Path.Combine(Home, "Documents", "Settings", "Export", "WelmeBexSettings.zip"), Path.Combine(ImportFolder, "WelmeBexSettings.zip"));
			// The vehicle is not in the app any more, so importing with vehicles kept still adds
			// it back from the export.
			ImportFromFiles();
			Assert.Contains("] 1G1JC5444R7252367: >\n", Tap("Vehicles"));
		}

		[Fact]
		public void AVehicleIsScannedForEnhancedPidsThenDeleted()
		{
			var vehicleFile = Path.Combine(Home, "vehicle.json");
			// An entry for request 220005 is put ahead of the "03" key, answering with the
			// positive response 62 for identifier 0005. The scan should therefore find enhanced
			// PID 5 and nothing else.
			File.WriteAllText(vehicleFile, File.ReadAllText("vehicle.json").Replace("\"03\":", "\"220005\": \"62 00 05 12\",\n  \"03\":"));
			Start();
			AcceptStartupPrompts();
			VehicleManagementBase.Current.Vehicles.Add(new Vehicle("1G1JC5444R7252367"));
			StartAdapter(vehicleFile);
			Tap("Configuration");
			Connect();
			Tap("Vehicles");
			Tap("1G1JC5444R7252367");
			Assert.Contains("(( Scanning for PIDs supported by the vehicle... ))", Tap("Scan for Enhanced PIDs"));
			// The scan can be long, so the wait allows 60 seconds for the "((" progress text to go
			// and the Vehicles list to return.
			Assert.True(Screen.WaitFor(s => !s.Contains("((") && s.Contains("== Vehicles =="), 60000));
			Assert.Equal(new[] { 5 }, OBD2VehicleApp.Singleton.SupportedEnhancedPids);
			Tap("1G1JC5444R7252367");
			Tap("Delete Vehicle");
			Assert.Empty(VehicleManagementBase.Current.Vehicles);
			Assert.DoesNotContain("1G1JC5444R7252367", Screen.Text);
		}
	}
}
