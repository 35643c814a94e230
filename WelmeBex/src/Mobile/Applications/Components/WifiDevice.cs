/*
 * Enumerates Wi-Fi adapter types. The System.ComponentModel Description attribute on each member
 * holds its display text, and Custom closes the list.
 */
using System.ComponentModel;

namespace WelmeBex.Mobile.Applications.Components
{
    /// <summary>
    /// The various Wifi device types supported.
    /// </summary>
    enum WifiDevice
    {
        [Description("ELM327 Generic")]
        Elm327Generic,
        [Description("OBDLink MX Wi-Fi")]
        OBDLinkMXWifi,
        [Description("OBDLink Wi-Fi")]
        OBDLinkWifi,
        [Description("Kiwi Wi-Fi")]
        KiwiWifi,
        [Description("OBDKey WLAN")]
        OBDKeyWLAN,
        [Description("Custom")]
        Custom
    }
}
