using System;

using CoreFoundation;
using Foundation;
using SystemConfiguration;

namespace WelmeBex.Mobile.Applications.Components
{
	/// <summary>
	/// Helper class for interacting with the WiFi network.
	/// </summary>
	internal static class WifiHelper
	{
		/// <summary>
		/// <c>true</c> when the network change has been subscribed to.
		/// </summary>
		private static bool isRegistered;

		/// <summary>
		/// The event to raise when the generic <c>SSIDChanged</c> event is added to or removed from.
		/// </summary>
		private static event EventHandler<EventArgs> ssidChanged;

		/// <summary>
		/// Gets the Wi-Fi adapter model the app assumes when none is chosen.
		/// </summary>
		/// <value>The default <c>WifiDevice</c>.</value>
		public static WifiDevice DefaultWifiDevice
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
		} = WifiDevice.Elm327Generic;

		/// <summary>
		/// The SSID of the network the device is on, or null.
		/// </summary>
		private static string ssid = CurrentSSID;

		public static string CurrentSSID
		{
			get
			{
				NSDictionary info;
				return CaptiveNetwork.TryCopyCurrentNetworkInfo("en0", out info) == StatusCode.OK ? info[(NSObject)CaptiveNetwork.NetworkInfoKeySSID]?.ToString() : null;
			}
		}

		/// <summary>
		/// SSID changed.
		/// </summary>
		public static event EventHandler<EventArgs> SSIDChanged
		{
			// Tracked with isRegistered so the system's network change is subscribed to once, on
			// behalf of all handlers of this event.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			add
			{
				ssidChanged += value;
				if (isRegistered) return;
				isRegistered = true;
				CFNotificationCenter.Darwin.AddObserver("com.apple.system.config.network_change", null, (name, info) =>
				{
					var current = CurrentSSID;
					if (current == ssid) return;
					ssid = current;
					ssidChanged?.Invoke(null, EventArgs.Empty);
				});
			}

			// Handlers are removed from the private ssidChanged event, which is what is raised
			// when the SSID changes.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			remove
			{
				ssidChanged -= value;
			}
		}
	}
}
