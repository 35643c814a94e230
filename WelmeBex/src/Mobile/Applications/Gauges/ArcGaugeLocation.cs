namespace WelmeBex.Mobile.Applications.Gauges
{
    /// <summary>
    /// The arc gauge location.
    /// </summary>
    enum ArcGaugeLocation
    {
        /// <summary>
        /// The side of the gauge an arc is drawn on.
        /// </summary>
        Left,
        Right,
        Top,
        Bottom
    }
}
