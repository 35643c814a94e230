namespace WelmeBex.Mobile.Applications
{
    /// <summary>
    /// Represents a type of dashboard item.
    /// </summary>
    enum DashboardItemType
    {
        /// <summary>
        /// The kinds of dashboard item.
        /// </summary>
        RadialGauge,
        DigitalGauge,
        ArcGauge
    }
}
