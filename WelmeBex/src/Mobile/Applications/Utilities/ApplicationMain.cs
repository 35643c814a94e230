using System;
using WelmeBex.Mobile.Applications.Dictionary;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications.Utilities
{
	/// <summary>
	/// The application's settings, cloud and data managers, and the state of the OBD connection.
	/// </summary>
	internal static class ApplicationMain
	{
		public static SiteSettingsManager SettingsManager { get; } = new SiteSettingsManager();

		public static MobileCloudManager MobileCloudManager { get; } = new MobileCloudManager();

		public static ObdDataManager ObdDataManager { get; } = new ObdDataManager();

		public static string CurrentOBDConnectionDescription { get; set; }

		/// <summary>
		/// The state of the one connection to the vehicle.
		/// </summary>
		public static OBDConnectionStates CurrentOBDConnectionState
		{
			get { return (OBDConnectionStates)OBD2Device.Current.State; }
			set { OBD2Device.Current.State = (ConnectionStatus)value; }
		}

		public static DateTime CurrentOBDConnectionStateLastChanged { get; set; }
	}

	internal enum OBDConnectionStates
	{
		Disconnected = ConnectionStatus.Disconnected,
		Connecting = ConnectionStatus.Connecting,
		Connected = ConnectionStatus.Connected
	}

	/// <summary>
	/// Keeps the family of data items that imports bring in.
	/// </summary>
	internal class ObdDataManager
	{
		public DataImportFamily DataImportFamily { get; set; }
	}

	/// <summary>
	/// Tells the screens that the OBD connection's state or description changed.
	/// </summary>
	internal static class BVNavigationController
	{
		public static event EventHandler OBDConnectionStateChanged;

		public static void BroadcastOBDConnectionStateChangedEvent()
		{
			if (OBDConnectionStateChanged != null) OBDConnectionStateChanged(null, EventArgs.Empty);
		}
	}
}
