using System;
using System.Collections.Generic;
using System.Globalization;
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

		public AccelerometerReadings LoggedInstances() => AccelerometerReadings.FromCSV(File.ReadAllLines(FilePath));
	}

	/// <summary>
	/// The lines of a CSV data log: a header "Time,Latitude,Longitude," then one column per logged
	/// item ("Engine RPM (rpm)"); empty cells are values not known.
	/// </summary>
	public class AccelerometerReadings : List<LoggedInstance>
	{
		public string[] Columns { get; private set; } = new string[0];

		public bool HasPositions => this.Any(i => i.Latitude != null && i.Longitude != null);

		public static AccelerometerReadings FromCSV(string[] lines)
		{
			var readings = new AccelerometerReadings();
			if (lines.Length == 0) return readings;
			readings.Columns = lines[0].Split(',').Skip(3).ToArray();
			Func<string, double?> value = c => c.Length == 0 ? (double?)null : double.Parse(c, CultureInfo.InvariantCulture);
			foreach (var cells in lines.Skip(1).Where(l => l.Length > 0).Select(l => l.Split(',')))
				readings.Add(new LoggedInstance
				{
					Latitude = value(cells[1]),
					Longitude = value(cells[2]),
					Values = cells.Skip(3).Select(value).ToArray()
				});
			return readings;
		}
	}

	public class LoggedInstance
	{
		public double? Latitude { get; set; }
		public double? Longitude { get; set; }
		public double?[] Values { get; set; }
	}
}
