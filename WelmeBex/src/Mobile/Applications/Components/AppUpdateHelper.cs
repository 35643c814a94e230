namespace WelmeBex.Mobile.Applications.Components
{
	/// <summary>
	/// Helper class to provide application update functionality.
	/// </summary>
	internal static class AppUpdateHelper
	{
		/// <summary>
		/// The authorization header key.
		/// </summary>
		private static readonly string AuthHeaderKey = "AuthKey";

		/// <summary>
		/// The authorization header value.
		/// </summary>
		private static readonly string AuthHeaderValue = "YOUR_AUTH_KEY";

		/// <summary>
		/// The app updates web service base URL.
		/// </summary>
		private static readonly string AppUpdatesWebserviceUrl = "https://updates.example/";

		/// <summary>
		/// Gets the full path for the app update directory.
		/// </summary>
		internal static string AppUpdatesDirectory
		{
			// Directory where downloaded app update files are kept.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
		}

		/// <summary>
		/// Gets the full path for the destination BLE devices file.
		/// </summary>
		internal static string BLEDevicesFilePath
		{
			// BLEDevicesFilePath is the destination of the BLE devices file among the update
			// files.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
		}
	}
}
