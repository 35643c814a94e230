namespace WelmeBex.Mobile.Applications.Gauges
{
    /// <summary>
    /// The types of built-in styles for arc gauges
    /// </summary>
    enum SGaugeArcBuiltInStyle
    {
        /// <summary>
        /// Arc styles, matching the arc locations one for one.
        /// </summary>
        DarkLeft,
        DarkRight,
        DarkTop,
        DarkBottom
    }
}
