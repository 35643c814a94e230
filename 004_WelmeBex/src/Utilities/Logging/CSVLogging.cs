using System.Collections.Generic;
using System.IO;
using System.Linq;
using WelmeBex.Utilities.FileManagement;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Utilities.Logging
{
	/// <summary>
	/// The recorded CSV data logs, kept in Documents/Logs.
	/// </summary>
	public static class CSVLogging
	{
		public static string LogDirectory => Path.Combine(AppDirectories.Documents, "Logs");

		/// <summary>
		/// The VINs of the vehicles that logs are recorded for.
		/// </summary>
		public static string[] targetVehicleVINs => VehicleManagementBase.Current == null ? new string[0]
			: VehicleManagementBase.Current.Vehicles.Select(v => v.VIN).ToArray();

		public static IEnumerable<CSVLogFile> GetRecordedDataLogs()
		{
			if (!Directory.Exists(LogDirectory)) return Enumerable.Empty<CSVLogFile>();
			return Directory.GetFiles(LogDirectory, "*.csv").OrderBy(f => f).Select(f => new CSVLogFile(f)).ToList();
		}
	}

	public class CSVLogFile
	{
		public CSVLogFile(string filePath)
		{
			FilePath = filePath;
		}

		public string FilePath { get; private set; }

		public string FileName => Path.GetFileName(FilePath);

		public object LoggedInstances() { throw new System.NotImplementedException(); }
	}
}
