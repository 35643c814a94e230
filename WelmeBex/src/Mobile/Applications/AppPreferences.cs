namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// Named preferences of the app.
	/// </summary>
	public static class AppPreferences
	{
		public const string Defaults_UnitSystemPreference = "UnitSystem";
		public const string Dashboard_GaugeSmoothing = "DashboardGaugeSmoothing";

		/// <summary>
		/// The names of the loggable items that a data log records, comma separated.
		/// </summary>
		public const string DataLogging_LoggedItems = "DataLoggingItems";

		/// <summary>
		/// Where and when the last connection ended: "latitude,longitude,time".
		/// </summary>
		public const string LastParkedInformation = "LastParkedInformation";

		/// <summary>
		/// Whether an import replaces the preferences that are already set.
		/// </summary>
		public static bool OverwriteExistingSettings
		{
			get { return Preferences.GetPreference("OverwriteExistingSettings", "False") == "True"; }
			set { Preferences.SetPreference("OverwriteExistingSettings", value.ToString()); }
		}

		public static bool DiagnosticReport_DiagnosticReportOverride => Preferences.GetPreference("DiagnosticReport_DiagnosticReportOverride", "False") == "True";

		/// <summary>
		/// The report profile the user tests most; the report picker selects its reports first.
		/// </summary>
		public static string DiagnosticReport_PreferredReportProfile => Preferences.GetPreference("DiagnosticReport_PreferredReportProfile", null);
	}
}
