// Stand-in for SystemConfiguration's Wi-Fi network information: the network this device is joined to, at start the one the SIMULATED_WIFI_NETWORK environment variable names (none without it), which a test may change as a user would.
using CoreFoundation;
using Foundation;

namespace SystemConfiguration
{
	public enum StatusCode { OK = 0, NoKey = 1004 }

	public static class CaptiveNetwork
	{
		static string ssid = System.Environment.GetEnvironmentVariable("SIMULATED_WIFI_NETWORK");

		public static NSString NetworkInfoKeySSID { get; } = new NSString("SSID");

		public static StatusCode TryCopyCurrentNetworkInfo(string interfaceName, out NSDictionary currentNetworkInfo)
		{
			currentNetworkInfo = null;
			if (ssid == null) return StatusCode.NoKey;
			currentNetworkInfo = new NSDictionary();
			currentNetworkInfo[(NSObject)NetworkInfoKeySSID] = new NSString(ssid);
			return StatusCode.OK;
		}

		/// <summary>The device joins a Wi-Fi network (null: leaves it); the system tells of the change.</summary>
		public static void Join(string networkSsid)
		{
			ssid = networkSsid;
			CFNotificationCenter.Darwin.PostNotification("com.apple.system.config.network_change", null, null, true, false);
		}
	}
}
