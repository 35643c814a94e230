using System;

using CoreFoundation;

namespace WelmeBex.Mobile.Applications.Components
{
	/// <summary>
	/// Helper class for interacting with the WiFi network.
	/// </summary>
	internal static class WifiHelper
	{
		/// <summary>
		/// <c>true</c> when <c>DefaultWifiDevice</c> has been subscribed to.
		/// </summary>
		private static bool isRegistered;

		/// <summary>
		/// The event to raise when the generic <c>SSIDChanged</c> event is added to or removed from.
		/// </summary>
		private static event EventHandler<EventArgs> ssidChanged;

		/// <summary>
		/// Gets the instance of <c>WifiDevice</c> representing the WiFi interface on the current device.
		/// </summary>
		/// <value>The default <c>WifiDevice</c> instance.</value>
		public static WifiDevice DefaultWifiDevice
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
		}

		/// <summary>
		/// SSID changed.
		/// </summary>
		public static event EventHandler<EventArgs> SSIDChanged
		{
			// Tracked with isRegistered so DefaultWifiDevice is subscribed to once, on behalf of
			// all handlers of this event.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			add
			{
			}

			// Handlers are removed from the private ssidChanged event, which is what is raised
			// when the SSID changes.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			remove
			{
			}
		}
	}
}
