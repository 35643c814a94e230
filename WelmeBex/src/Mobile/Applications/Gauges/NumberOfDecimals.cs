using System.ComponentModel;

namespace WelmeBex.Mobile.Applications.Gauges
{
    /// <summary>
    /// The number of decimals
    /// </summary>
    enum NumberOfDecimals
    {
        /// <summary>
        /// The member value equals the number of decimals shown.
        /// </summary>
        [Description("0")]
        Zero,
        [Description("1")]
        One,
        [Description("2")]
        Two
    }
}
