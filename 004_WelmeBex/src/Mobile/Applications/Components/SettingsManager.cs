using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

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
				// The two flags passed are the dashboard options for every host, including user
				// PIDs, vehicles and trip statistics.
				var importedItems = fileNameHost
					.ImportFromSourceDirectory(
						fromDirectory,
						importOptions.OverwriteExistingDashboards,
						importOptions.ClearExistingDashboards);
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
		}

		/// <summary>
		/// Zips the files represented by the <c>ZipFileEntry</c> instances.
		/// </summary>
		/// <param name="outputZipFilePath">The path of the output file.</param>
		/// <param name="filesToZip">The collection of files to zip.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void ZipFiles(string outputZipFilePath, List<ZipFileEntry> filesToZip)
		{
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
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set
				{
				}
			}

			/// <summary>
			/// Gets or sets the name of the entry within the zip file.
			/// </summary>
			internal string EntryName
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set
				{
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

		internal bool ReplaceExistingModules { get; set; }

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
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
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
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether existing user PIDs should be deleted prior to
		/// importing new ones.
		/// </summary>
		internal bool ClearExistingUserPids
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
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
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
			}
		}
	}
}
