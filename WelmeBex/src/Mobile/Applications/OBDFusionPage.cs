namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// Pages for OBDFusion
	/// </summary>
	enum OBDFusionPage
    {
        /// <summary>
        /// The order matches the main page icons; reordering shifts the int values.
        /// </summary>
        SettingsPage,
		DiagnosticsPage,
		MonitorsPage,
		DashboardPage,
		MapsPage,
		LogsPage,
        PerformancePage
	}
}
