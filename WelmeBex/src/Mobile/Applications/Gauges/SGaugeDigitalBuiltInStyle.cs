using System.ComponentModel;

namespace WelmeBex.Mobile.Applications.Gauges
{
    /// <summary>
    /// The types of built-in styles for digital gauges
    /// </summary>
    enum SGaugeDigitalBuiltInStyle
    {
        /// <summary>
        /// Members without a Description show their own name.
        /// </summary>
        Dark,
        [Description("Dark White")]
        DarkWhite,
        [Description("Dark Blue")]
        DarkBlue,
        [Description("Dark Red")]
        DarkRed,
        Light,
        [Description("Head-Up Display")]
        Hud
    }
}
