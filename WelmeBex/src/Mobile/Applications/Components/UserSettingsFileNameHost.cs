using System;
using System.Collections.Generic;
using System.IO;
using WelmeBex.Utilities.FileManagement;

namespace WelmeBex.Mobile.Applications.Components
{
	/// <summary>
	/// Owns one kind of settings file and brings such files in from an import folder.
	/// </summary>
	internal interface IUserSettingsFileNameHost
	{
		/// <summary>
		/// Copies the files of this kind from the folder; each item is (name, path where it now is).
		/// </summary>
		List<Tuple<string, string>> ImportFromSourceDirectory(string sourceDirectory, bool overwriteExisting, bool clearExisting);
	}

	/// <summary>
	/// Settings files kept in a folder of Library, under the same folder name in an import.
	/// </summary>
	internal class UserSettingsFileNameHost : IUserSettingsFileNameHost
	{
		private readonly string folderName;
		private readonly string searchPattern;

		public UserSettingsFileNameHost(string folderName, string searchPattern)
		{
			this.folderName = folderName;
			this.searchPattern = searchPattern;
		}

		public string Folder => Path.Combine(AppDirectories.Library, folderName);

		/// <summary>
		/// The file of the item of that name, in the folder (made when missing).
		/// </summary>
		public string FileOf(string name) => Path.Combine(Directory.CreateDirectory(Folder).FullName, name + ".xml");

		public List<Tuple<string, string>> ImportFromSourceDirectory(string sourceDirectory, bool overwriteExisting, bool clearExisting)
		{
			var imported = new List<Tuple<string, string>>();
			var source = Path.Combine(sourceDirectory, folderName);
			if (!Directory.Exists(source)) return imported;
			Directory.CreateDirectory(Folder);
			if (clearExisting)
				foreach (var file in Directory.GetFiles(Folder, searchPattern)) File.Delete(file);
			foreach (var file in Directory.GetFiles(source, searchPattern))
			{
				var target = Path.Combine(Folder, Path.GetFileName(file));
				if (File.Exists(target) && !overwriteExisting) continue;
				File.Copy(file, target, true);
				imported.Add(Tuple.Create(Path.GetFileNameWithoutExtension(file), target));
			}
			return imported;
		}
	}

	internal static class DashboardHost { public static readonly UserSettingsFileNameHost Instance = new UserSettingsFileNameHost("Dashboards", "*.xml"); }
	internal static class GraphingHost { public static readonly UserSettingsFileNameHost Instance = new UserSettingsFileNameHost("Graphing", "*.xml"); }
	internal static class UserPidsHost { public static readonly UserSettingsFileNameHost Instance = new UserSettingsFileNameHost("UserPids", "*.xml"); }
	internal static class VehiclesHost { public static readonly UserSettingsFileNameHost Instance = new UserSettingsFileNameHost("Vehicles", "*.xml"); }
	internal static class TripStatisticsHost { public static readonly UserSettingsFileNameHost Instance = new UserSettingsFileNameHost("TripStatistics", "*.xml"); }
}
