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
		/// Whether an import replaces the preferences that are already set.
		/// </summary>
		public static bool OverwriteExistingSettings
		{
			get { return Preferences.GetPreference("OverwriteExistingSettings", "False") == "True"; }
			set { Preferences.SetPreference("OverwriteExistingSettings", value.ToString()); }
		}
	}
}
