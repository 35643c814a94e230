/*
 * Holds the fixed screen texts as constants, and the texts that carry numbers as methods that
 * format them. The methods call string.Format without a format provider, so numbers follow the
 * current culture: 0.5 may show as "0,500" under a comma-decimal culture.
 */
namespace WelmeBex.Mobile.Applications.Constants
{
	/// <summary>
	/// The texts of the screens, one entry a line.
	/// </summary>
	public static class Strings
	{
		/// <summary>
		/// Const values are copied into the code that uses them when it compiles, so a changed text
		/// needs the using assemblies rebuilt.
		/// </summary>
		public const string About = "About";
		public const string AppFunctionality_DC_Section = "App Functionality";
		public const string ArcGaugeLocation = "Arc Location";
		public const string BarButtonStyle_Flat_OpenInMapsOverlayView = "Open in Maps Overlay View";
		public const string BarButtonStyle_Flat_OpenInOverlayView = "Open in Overlay View";
		public const string CalibrationIds = "Calibration IDs";
		public const string CalibrationVerificationNumbers = "Calibration Verification Numbers";
		public const string Cancel = "Cancel";
		public const string Color = "Color";
		public const string Complete = "Complete";
		public const string CompressionIgnition = "Compression Ignition";
		public const string Configuration = "Configuration";
		public const string Connect = "Connect";
		public const string Connected = "Connected";
		public const string Connecting = "Connecting";
		public const string Continue = "Continue";
		public const string Dashboard = "Dashboard";
		public const string DataLog_GlobalLogEmail = "Global Log E-mail";
		public const string DataLog_OpenInCSVMappingView = "Open in CSV Mapping View";
		public const string DataLog_OpenInMaps = "Open in Maps";
		public const string DataLogs = "Data Logs";
		public const string DevelopmentKite_Title = "Development Kite";
		public const string DirectorySectionHeader = "Directory";
		public const string DirectoryView_EmailGlobalLogFilesText = "E-mail Global Log Files";
		public const string GaugeTemplate = "Gauge Template";
		public const string EcuName = "ECU Name";
		public const string Fail = "Fail";
		public const string Help = "Help";
		public const string Help_Support = "Help & Support";
		public const string Help_Using_Manual = "Using the Manual";
		public const string Incomplete = "Incomplete";
		public const string LogEmail = "Log E-mail";
		/// <summary>
		/// Logs_Title and MainView_Logs hold the same text but are separate constants, so editing
		/// one leaves the other's screens unchanged.
		/// </summary>
		public const string Logs_Title = "Logs";
		public const string MainView_Logs = "Logs";
		public const string Misc_Section = "Misc";
		public const string Monitor = "Monitor";
		public const string NumberOfDecimals = "Number of Decimals";
		public const string MonitorTests = "Monitor Tests";
		public const string NotConnectedToVehicle = "Not connected to a vehicle";
		public const string NotReported = "Not reported";
		public const string NotSupported = "Not Supported";
		public const string OnBoardTests = "On-board Tests";
		public const string OxygenSensors = "Oxygen Sensors";
		public const string Pass = "Pass";
		public const string Quick_Log = "Quick Log";
		public const string ReadingFromVehicle = "Reading from the vehicle";
		public const string RecordedDataLogs = "Recorded Data Logs";
		public const string RemovePage = "Remove Page";
		public const string Send = "Send";
		public const string SettingsView_Backup_Log_Files = "Backup Log Files";
		public const string SettingsView_Report_Problems = "Report Problems";
		public const string Share = "Share";
		public const string Smoothing = "Smoothing";
		public const string SparkIgnition = "Spark Ignition";
		public const string TroubleCodes = "Trouble Codes";
		public const string ValueMultiplier = "Value Multiplier";
		public const string VehicleInformation = "Vehicle Information";
		public const string VIN = "VIN";
		public const string Warning_Disconnect = "Disconnect?";
		public const string Warning_Lost_Data = "Data in progress will be lost.";

		/// <summary>
		/// DashboardPage(3) gives "Page 3". No offset is applied, so the caller decides whether
		/// pages count from 0 or 1.
		/// </summary>
		public static string DashboardPage(int number) => string.Format("Page {0}", number);
		/// <summary>
		/// The tablet text comes first and the gauges text second inside the parentheses: ("A",
		/// "B") ends in "(A, B)".
		/// </summary>
		public static string LogWithGaugeListEmail(string tablet, string gauges) => string.Format("Log with Gauge List E-mail ({0}, {1})", tablet, gauges);
		public static string LogWithGaugeListGlobalEmail(string tablet, string gauges) => string.Format("Log with Gauge List Global E-mail ({0}, {1})", tablet, gauges);
		/// <summary>
		/// Both values get three decimals: (0.9876, 0.45) gives "Equivalence ratio 0.988, 0.450 V".
		/// </summary>
		public static string EquivalenceRatio(double ratio, double volts) => string.Format("Equivalence ratio {0:0.000}, {1:0.000} V", ratio, volts);
		/// <summary>
		/// X2 writes at least two upper-case hex digits, so (1, 10) gives "Monitor $01 Test $0A".
		/// </summary>
		public static string OnBoardTest(int monitorId, int testId) => string.Format("Monitor ${0:X2} Test ${1:X2}", monitorId, testId);
		/// <summary>
		/// The format puts the unit (index 3) right after the value with no space, and 0.#### drops
		/// trailing zeros: (1.23456, 0, 2, "V", true) gives "1.2346V (min 0, max 2): Pass".
		/// </summary>
		public static string OnBoardTestResult(double value, double minimum, double maximum, string unit, bool passed) => string.Format("{0:0.####}{3} (min {1:0.####}, max {2:0.####}): {4}", value, minimum, maximum, unit, passed ? Pass : Fail);
		public static string OxygenSensor(int bank, int sensor) => string.Format("Bank {0} Sensor {1}", bank, sensor);
		/// <summary>
		/// With a null trim the chosen format has only {0}, so the null argument is ignored: (0.45,
		/// null) gives "0.450 V", and (0.45, 2.5) gives "0.450 V, short term fuel trim 2.5 %".
		/// </summary>
		public static string OxygenSensorVoltage(double volts, double? trim) => string.Format(trim == null ? "{0:0.000} V" : "{0:0.000} V, short term fuel trim {1:0.0} %", volts, trim);
	}
}
