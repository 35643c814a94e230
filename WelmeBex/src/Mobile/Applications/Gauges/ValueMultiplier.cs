namespace WelmeBex.Mobile.Applications.Gauges
{
    /// <summary>
    /// The value multiplier.
    /// </summary>
    enum ValueMultiplier
    {
        /// <summary>
        /// The member value is the factor itself, e.g. x1000 is 1000.
        /// </summary>
        x1 = 1,
        x1000 = 1000
    }
}
