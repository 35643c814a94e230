using System.Collections.Generic;
using System.IO;
using System.Linq;
using WelmeBex.Utilities.Logging;

namespace WelmeBex.Utilities
{
	/// <summary>
	/// Syncs the recorded CSV logs to the app's Dropbox folder: a log that Dropbox lacks, or holds
	/// an older copy of, is uploaded.
	/// </summary>
	public class DropboxDataSync
	{
		public const string LogsFolder = "/OBDTool/Logs";

		private IEnumerable<string> unsynchedLogs()
		{
			var synched = App.DropboxSession.ListFolder(LogsFolder).ToDictionary(f => Path.GetFileName(f.Item1), f => f.Item2);
			return CSVLogging.GetRecordedDataLogs().Select(log => log.FilePath)
				.Where(file => !synched.TryGetValue(Path.GetFileName(file), out var synchedAt) || synchedAt < File.GetLastWriteTimeUtc(file));
		}

		public int UnsynchedChangesCount => unsynchedLogs().Count();

		public void RunSynchronization()
		{
			foreach (var file in unsynchedLogs().ToList())
				App.DropboxSession.Upload(file, LogsFolder + "/" + Path.GetFileName(file));
		}
	}
}
