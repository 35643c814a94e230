using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.Json;

using Foundation;

using WelmeBex.Resources.General;

namespace WelmeBex.Mobile.Applications.Components
{
	/// <summary>
	/// Implements functionality to import/export all application settings along with preferences.
	/// </summary>
	internal static class SettingsManager
	{
		/// <summary>
		/// Flags enum, so values combine bitwise; each single setting takes its own bit, and All
		/// (0x7F) is the OR of the seven bits 0x01 through 0x40.
		/// </summary>
		[Flags]
		internal enum Settings
		{
			/// <summary>
			/// None is zero so an empty selection can be tested with a plain equality check.
			/// </summary>
			None = 0,

			[GeneralResourcefulDescription(StringsKeys.Preferences)]
			Preferences = 0x01,

			[GeneralResourcefulDescription(StringsKeys.Dashboards)]
			Dashboards = 0x02,

			[GeneralResourcefulDescription(StringsKeys.Graphing)]
			Graphing = 0x04,

			[GeneralResourcefulDescription(StringsKeys.Logging)]
			Logging = 0x08,

			[GeneralResourcefulDescription(StringsKeys.UserDefinedPids)]
			UserDefinedPids = 0x10,

			[GeneralResourcefulDescription(StringsKeys.VehicleDatabase)]
			VehicleDatabase = 0x20,

			[GeneralResourcefulDescription(StringsKeys.TripStatistics)]
			TripStatistics = 0x40,

			/// <summary>
			/// If a new setting bit is added, All must be widened to include it, or selecting All
			/// will silently skip the new setting.
			/// </summary>
			[GeneralResourcefulDescription(StringsKeys.All)]
			All = 0x7F
		}

		/// <summary>
		/// The name of all settings files along with preferences.
		/// </summary>
		private static readonly string PreferencesExportFileName = AppGlobals.AppName + "Prefs.txt";

		/// <summary>
		/// The extension for all settings files.
		/// </summary>
		internal static readonly string SettingsZipFileExtension = ".zip";

		/// <summary>
		/// The hosts of the settings kept in files, each in a folder of its own in the zip.
		/// </summary>
		private static readonly Dictionary<Settings, UserSettingsFileNameHost> Hosts = new Dictionary<Settings, UserSettingsFileNameHost>
		{
			{ Settings.Dashboards, DashboardHost.Instance },
			{ Settings.Graphing, GraphingHost.Instance },
			{ Settings.UserDefinedPids, UserPidsHost.Instance },
			{ Settings.VehicleDatabase, VehiclesHost.Instance },
			{ Settings.TripStatistics, TripStatisticsHost.Instance }
		};

		/// <summary>
		/// Writes the zip of the settings into the directory: the preferences file and the hosts'
		/// folders.
		/// </summary>
		/// <returns>The path of the zip.</returns>
		internal static string ExportSettings(string toDirectory, Settings settings)
		{
			var filesToZip = new List<ZipFileEntry>();
			var preferencesPath = Path.Combine(toDirectory, PreferencesExportFileName);
			if (settings.HasFlag(Settings.Preferences))
			{
				File.WriteAllLines(preferencesPath, NSUserDefaults.StandardUserDefaults.ToDictionary().SelectMany(p => new[] { p.Key.ToString(), p.Value.ToString() }));
				filesToZip.Add(new ZipFileEntry { FilePath = preferencesPath, EntryName = PreferencesExportFileName });
			}

			foreach (var host in Hosts.Where(h => settings.HasFlag(h.Key) && Directory.Exists(h.Value.Folder)))
				foreach (var file in Directory.GetFiles(host.Value.Folder))
					filesToZip.Add(new ZipFileEntry { FilePath = file, EntryName = Path.GetFileName(host.Value.Folder) + "/" + Path.GetFileName(file) });

			var zipPath = Path.Combine(toDirectory, AppGlobals.AppName + "Settings" + SettingsZipFileExtension);
			File.Delete(zipPath);
			ZipFiles(zipPath, filesToZip);
			File.Delete(preferencesPath);
			return zipPath;
		}

		/// <summary>
		/// The settings a file holds: those of a zip, or the preferences of a JSON object.
		/// </summary>
		internal static Settings GetSettingsIn(string fileName)
		{
			if (Path.GetExtension(fileName) == ".json")
				return readJsonPreferences(fileName).Count > 0 ? Settings.Preferences : Settings.None;
			using (var zip = ZipFile.OpenRead(fileName))
				return zip.Entries.Aggregate(Settings.None, (found, entry) => found
					| (entry.FullName == PreferencesExportFileName ? Settings.Preferences : Hosts.FirstOrDefault(h => entry.FullName.StartsWith(Path.GetFileName(h.Value.Folder) + "/")).Key));
		}

		/// <summary>
		/// Imports the settings the options choose from a settings zip or a JSON object of preferences.
		/// </summary>
		internal static void ImportSettings(string fileName, SettingsImportOptions importOptions, Action<Action> runOnUiThread)
		{
			var directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(directory);
			try
			{
				if (Path.GetExtension(fileName) == ".json")
					File.WriteAllLines(Path.Combine(directory, PreferencesExportFileName), readJsonPreferences(fileName).SelectMany(p => new[] { p.Key, p.Value }));
				else
					UnZipFiles(fileName, directory, null);

				// Replacing the preferences drops those the file does not bring.
				if (AppPreferences.OverwriteExistingSettings && importOptions.SettingsToImport.HasFlag(Settings.Preferences))
					foreach (var key in NSUserDefaults.StandardUserDefaults.ToDictionary().Keys)
						NSUserDefaults.StandardUserDefaults.RemoveObject(key.ToString());

				var importLog = new ImportLog();
				foreach (Settings setting in Enum.GetValues(typeof(Settings)))
					if (setting != Settings.None && setting != Settings.All && importOptions.SettingsToImport.HasFlag(setting))
						ImportSetting(directory, setting, importOptions, importLog, runOnUiThread);
			}
			finally
			{
				Directory.Delete(directory, true);
			}
		}

		private static Dictionary<string, string> readJsonPreferences(string fileName)
		{
			return JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(fileName)).ToDictionary(p => p.Key, p => p.Value.ToString());
		}

		/// <summary>
		/// Imports the provided settings.
		/// </summary>
		/// <param name="fromDirectory">The directory from which to import the files.</param>
		/// <param name="setting">The setting to import.</param>
		/// <param name="importOptions">Specifies the merge strategy.</param>
		/// <param name="importLog">Logs the settings as they are added.</param>
		/// <param name="runOnUiThread">Specifies how to invoke an action on the main UI thread.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void ImportSetting(string fromDirectory, Settings setting, SettingsImportOptions importOptions, ImportLog importLog, Action<Action> runOnUiThread)
		{
			// Stays null for Preferences, Logging and unknown values, so the shared host import
			// below is skipped for them.
			IUserSettingsFileNameHost fileNameHost = null;
			// Defaults to the preferences log type; each host case below overwrites it so the
			// success message goes to the matching log.
			var logType = CommunicationsLog.LogType.Preferences;
			// Expects one single flag; a combined value such as Dashboards | Graphing falls
			// through to the default branch and imports nothing.
			switch (setting)
			{
			case Settings.Preferences:
				{
					var preferencesPath = Path.Combine(fromDirectory, PreferencesExportFileName);
					// The file holds alternating lines of key then value, e.g. line 0 "Units",
					// line 1 its value, line 2 the next key.
					var preferences = File.ReadAllLines(preferencesPath);
					// An odd line count makes preferences[i + 1] read past the end and throw
					// IndexOutOfRangeException, leaving the earlier pairs already applied.
					for (var i = 0; i < preferences.Count(); i += 2)
						if (importOptions.ReplaceExistingPreferences || Preferences.GetPreference(preferences[i], null) == null)
							Preferences.SetPreference(preferences[i], preferences[i + 1]);

					// Keeps only the even-index lines, which are the keys, so the log lists
					// preference names rather than their values.
					importLog.ItemsImported = preferences.Where((item, index) => index % 2 == 0).ToList();
				}
				break;

			case Settings.Dashboards:
				fileNameHost = DashboardHost.Instance;
				logType = CommunicationsLog.LogType.Dashboards;
				break;

			case Settings.Graphing:
				fileNameHost = GraphingHost.Instance;
				logType = CommunicationsLog.LogType.GraphedPids;
				break;

			case Settings.Logging:
				// Logging has no file name host here, so only the log type is set and no items are
				// imported for it.
				fileNameHost = null;
				logType = CommunicationsLog.LogType.TripLog;
				break;

			case Settings.UserDefinedPids:
				fileNameHost = UserPidsHost.Instance;
				logType = CommunicationsLog.LogType.UserPids;
				break;

			case Settings.VehicleDatabase:
				fileNameHost = VehiclesHost.Instance;
				logType = CommunicationsLog.LogType.Vehicles;
				break;

			case Settings.TripStatistics:
				fileNameHost = TripStatisticsHost.Instance;
				logType = CommunicationsLog.LogType.Statistics;
				break;

			default:
				// Reported both on the console and in the import/export log, so an unexpected
				// value is visible without stopping the import.
				Console.Error.WriteLine("Unknown setting encountered {0} which has value {1}.", setting, (int)setting);
				CommunicationsLog.Log(
					CommunicationsLog.MessageType.Error,
					CommunicationsLog.LogType.ImportExport,
					"Unknown setting encountered {0} which has value {1}.",
					setting,
					(int)setting);
				break;
			}

			if (fileNameHost != null)
			{
				// Each host takes its own options: user PIDs theirs, vehicles and their trip meters the
				// vehicle option, the others the dashboard ones.
				var importedItems = fileNameHost
					.ImportFromSourceDirectory(
						fromDirectory,
						setting == Settings.UserDefinedPids ? importOptions.OverwriteExistingUserPids : setting == Settings.VehicleDatabase || setting == Settings.TripStatistics ? importOptions.ReplaceExistingVehicles : importOptions.OverwriteExistingDashboards,
						setting == Settings.UserDefinedPids ? importOptions.ClearExistingUserPids : setting != Settings.VehicleDatabase && importOptions.ClearExistingDashboards);
				// Skips the success message when nothing was imported, so an empty directory logs
				// nothing.
				if (importedItems.Count > 0)
				{
					// The log write is marshalled to the UI thread because this import may run off
					// the main thread.
					runOnUiThread(
						() =>
						CommunicationsLog.Log(
							CommunicationsLog.MessageType.Success,
							logType,
							"Imported items: {0}",
							string.Join(", ", importedItems.Select(item => item.Item1))));
				}

				// Item1 is what the log message shows and Item2 is what the import log records;
				// the log is replaced even when the list is empty.
				importLog.ItemsImported = importedItems.Select(item => item.Item2).ToList();
			}
		}

		/// <summary>
		/// Unzips the provided settings file.
		/// </summary>
		/// <param name="zipFileName">The file name of the settings files in zip format.</param>
		/// <param name="outputDirectory">The output directory to use when unzipping the files.</param>
		/// <param name="directoriesToInclude">The directories to include when unzipping the file. All
		/// directories are included if left null.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void UnZipFiles(string zipFileName, string outputDirectory, List<string> directoriesToInclude)
		{
			using (var zip = ZipFile.OpenRead(zipFileName))
				foreach (var entry in zip.Entries.Where(e => e.Name != "" && (directoriesToInclude == null || directoriesToInclude.Contains(Path.GetDirectoryName(e.FullName)))))
				{
					var path = Path.Combine(outputDirectory, entry.FullName);
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					entry.ExtractToFile(path, true);
				}
		}

		/// <summary>
		/// Zips the files represented by the <c>ZipFileEntry</c> instances.
		/// </summary>
		/// <param name="outputZipFilePath">The path of the output file.</param>
		/// <param name="filesToZip">The collection of files to zip.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void ZipFiles(string outputZipFilePath, List<ZipFileEntry> filesToZip)
		{
			using (var zip = ZipFile.Open(outputZipFilePath, ZipArchiveMode.Create))
				foreach (var file in filesToZip)
					zip.CreateEntryFromFile(file.FilePath, file.EntryName);
		}

		/// <summary>
		/// Pairs a file on disk with the name it is given inside the zip archive.
		/// </summary>
		private class ZipFileEntry
		{
			/// <summary>
			/// Backing variable.
			/// </summary>
			private string filePath;

			/// <summary>
			/// Backing variable.
			/// </summary>
			private string entryName;

			/// <summary>
			/// Gets or sets the path of the file to zip.
			/// </summary>
			internal string FilePath
			{
				get
				{
					return this.filePath;
				}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set
				{
					this.filePath = value;
				}
			}

			/// <summary>
			/// Gets or sets the name of the entry within the zip file.
			/// </summary>
			internal string EntryName
			{
				get
				{
					return this.entryName;
				}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set
				{
					this.entryName = value;
				}
			}
		}
	}

	/// <summary>
	/// Chooses which settings to import and how conflicts with existing dashboards and user PIDs
	/// are handled.
	/// </summary>
	internal class SettingsImportOptions
	{
		internal bool ReplaceExistingVehicles { get; set; }

		internal bool ReplaceExistingPreferences { get; set; }

		/// <summary>
		/// The modules' user PIDs are replaced.
		/// </summary>
		internal bool ReplaceExistingModules
		{
			get { return this.OverwriteExistingUserPids; }
			set { this.OverwriteExistingUserPids = value; }
		}

		/// <summary>
		/// Backing field.
		/// </summary>
		private SettingsManager.Settings settingsToImport;

		/// <summary>
		/// Backing field.
		/// </summary>
		private bool overwriteExistingDashboards;

		/// <summary>
		/// Backing field.
		/// </summary>
		private bool clearExistingDashboards;

		/// <summary>
		/// Backing field.
		/// </summary>
		private bool overwriteExistingUserPids;

		/// <summary>
		/// Backing field.
		/// </summary>
		private bool clearExistingUserPids;

		/// <summary>
		/// Gets or sets the settings to import.
		/// </summary>
		internal SettingsManager.Settings SettingsToImport
		{
			get
			{
				return this.settingsToImport;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.settingsToImport = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether conflicting dashboards should be overwritten when
		/// importing them.
		/// </summary>
		internal bool OverwriteExistingDashboards
		{
			get
			{
				return this.overwriteExistingDashboards;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.overwriteExistingDashboards = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether existing dashboards should be deleted prior to
		/// importing new ones.
		/// </summary>
		internal bool ClearExistingDashboards
		{
			get
			{
				return this.clearExistingDashboards;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.clearExistingDashboards = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether conflicting user PIDs should be overwritten when
		/// importing them.
		/// </summary>
		internal bool OverwriteExistingUserPids
		{
			get
			{
				return this.overwriteExistingUserPids;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.overwriteExistingUserPids = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether existing user PIDs should be deleted prior to
		/// importing new ones.
		/// </summary>
		internal bool ClearExistingUserPids
		{
			get
			{
				return this.clearExistingUserPids;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.clearExistingUserPids = value;
			}
		}
	}

	/// <summary>
	/// Collects the names of the items added by the most recent import.
	/// </summary>
	internal class ImportLog
	{
		/// <summary>
		/// Backing field.
		/// </summary>
		private List<string> itemsImported;

		/// <summary>
		/// Initializes a new instance of the <see cref="ImportLog"/> class.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal ImportLog()
		{
		}

		/// <summary>
		/// Gets or sets the items imported.
		/// </summary>
		/// <value>The items imported.</value>
		internal List<string> ItemsImported
		{
			get
			{
				return this.itemsImported;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.itemsImported = value;
			}
		}
	}
}
