using System.ComponentModel;

namespace WelmeBex.Mobile.Applications.Gauges
{
    /// <summary>
    /// The types of built-in styles for radial gauges
    /// </summary>
    enum SGaugeRadialBuiltInStyle
    {
        /// <summary>
        /// Members without a Description use their name as text.
        /// </summary>
        Dark,
        [Description("Dark Fill")]
        DarkFill,
        [Description("Dark Red Fill")]
        DarkRedFill,        
        Plain,
        Light
    }
}
