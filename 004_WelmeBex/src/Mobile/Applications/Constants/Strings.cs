namespace WelmeBex.Mobile.Applications.Constants
{
	/// <summary>
	/// The texts of the screens, one entry a line.
	/// </summary>
	public static class Strings
	{
		public const string About = "About";
		public const string AppFunctionality_DC_Section = "App Functionality";
		public const string ArcGaugeLocation = "Arc Location";
		public const string BarButtonStyle_Flat_OpenInMapsOverlayView = "Open in Maps Overlay View";
		public const string BarButtonStyle_Flat_OpenInOverlayView = "Open in Overlay View";
		public const string Cancel = "Cancel";
		public const string Color = "Color";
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
		public const string Help = "Help";
		public const string Help_Support = "Help & Support";
		public const string Help_Using_Manual = "Using the Manual";
		public const string LogEmail = "Log E-mail";
		public const string Logs_Title = "Logs";
		public const string MainView_Logs = "Logs";
		public const string Misc_Section = "Misc";
		public const string Monitor = "Monitor";
		public const string NumberOfDecimals = "Number of Decimals";
		public const string Quick_Log = "Quick Log";
		public const string RecordedDataLogs = "Recorded Data Logs";
		public const string RemovePage = "Remove Page";
		public const string Send = "Send";
		public const string SettingsView_Backup_Log_Files = "Backup Log Files";
		public const string SettingsView_Report_Problems = "Report Problems";
		public const string Share = "Share";
		public const string Smoothing = "Smoothing";
		public const string TroubleCodes = "Trouble Codes";
		public const string ValueMultiplier = "Value Multiplier";
		public const string VehicleInformation = "Vehicle Information";
		public const string Warning_Disconnect = "Disconnect?";
		public const string Warning_Lost_Data = "Data in progress will be lost.";

		public static string DashboardPage(int number) => string.Format("Page {0}", number);
		public static string LogWithGaugeListEmail(string tablet, string gauges) => string.Format("Log with Gauge List E-mail ({0}, {1})", tablet, gauges);
		public static string LogWithGaugeListGlobalEmail(string tablet, string gauges) => string.Format("Log with Gauge List Global E-mail ({0}, {1})", tablet, gauges);
	}
}
