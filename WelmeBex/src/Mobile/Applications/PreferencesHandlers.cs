using MonoTouch.Dialog;
using UIKit;
using WelmeBex.Device;
using WelmeBex.Mobile.Applications.Utilities;
using WelmeBex.Mobile.Applications.Components;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// The Communications page: the Wi-Fi adapter's host and port.
	/// </summary>
	internal static class CommunicationPreferencesHandlers
	{
		private static EntryElement host;
		private static EntryElement port;

		public static RootElement CreateRoot()
		{
			host = new EntryElement("Wi-Fi Host", "address", Preferences.GetPreference(TcpIpVehicleInterface.HostPreference, ""));
			port = new EntryElement("Wi-Fi Port", "port", Preferences.GetPreference(TcpIpVehicleInterface.PortPreference, ""));
			return new RootElement("Communications") { new Section("Wi-Fi Adapter") { host, port } };
		}

		public static void Save()
		{
			if (host == null) return;
			Preferences.SetPreference(TcpIpVehicleInterface.HostPreference, host.Value);
			Preferences.SetPreference(TcpIpVehicleInterface.PortPreference, port.Value);
		}
	}

	/// <summary>
	/// The Units page: US, Metric or Auto.
	/// </summary>
	internal static class UnitsPreferencesHandlers
	{
		public static UnitSystem UnitSystem => Preferences.GetEnumPreference(AppPreferences.Defaults_UnitSystemPreference, UnitSystem.US);

		public static RootElement CreateRoot()
		{
			return new RadioSelectionGroupRoot("Units", new RadioGroup(0))
			{
				new Section { new RadioElement("US"), new RadioElement("Metric"), new RadioElement("Auto") }
			};
		}

		public static void SaveUnitSystemPreference(UnitSystem unitSystem)
		{
			Preferences.SetEnumPreference(AppPreferences.Defaults_UnitSystemPreference, unitSystem);
		}
	}

	/// <summary>
	/// The General page: keep the screen on while connected, and connect on start.
	/// </summary>
	internal static class GeneralPreferencesHandlers
	{
		public const string KeepScreenOnWhenConnectedPreference = "KeepScreenOnWhenConnected";
		private static BooleanElement keepScreenOn;
		private static BooleanElement connectOnStart;

		public static bool KeepScreenOnWhenConnected => Preferences.GetPreference(KeepScreenOnWhenConnectedPreference, "True") == "True";

		public static RootElement CreateRoot()
		{
			keepScreenOn = new BooleanElement("Keep Screen On While Connected", KeepScreenOnWhenConnected);
			connectOnStart = new BooleanElement("Connect on Start", ApplicationMain.SettingsManager.Current.ConnectOnStart);
			return new RootElement("General") { new Section("General") { keepScreenOn, connectOnStart } };
		}

		/// <summary>
		/// Stores the page's values.
		/// </summary>
		public static void SavePreferences(CommDeviceParameters.CommDeviceType deviceType)
		{
			if (keepScreenOn == null) return;
			Preferences.SetPreference(KeepScreenOnWhenConnectedPreference, keepScreenOn.Value.ToString());
			ApplicationMain.SettingsManager.Current.ConnectOnStart = connectOnStart.Value;
		}
	}

	/// <summary>
	/// The Advanced page: the J1850 safe mode.
	/// </summary>
	internal static class AdvancedPreferencesHandlers
	{
		public const string DisableJ1850SafeModePreference = "DisableJ1850SafeMode";
		public static BooleanElement DisableJ1850SafeMode { get; private set; }

		public static RootElement CreateRoot()
		{
			DisableJ1850SafeMode = new BooleanElement("Disable J1850 Safe Mode", Preferences.GetPreference(DisableJ1850SafeModePreference, "False") == "True");
			return new RootElement("Advanced") { new Section("Adapter") { DisableJ1850SafeMode } };
		}

		public static void Save()
		{
			if (DisableJ1850SafeMode != null) Preferences.SetPreference(DisableJ1850SafeModePreference, DisableJ1850SafeMode.Value.ToString());
		}
	}

	/// <summary>
	/// Applies saved preferences to what runs now: the screen stays on while connected if the user wants it.
	/// </summary>
	internal static class GlobalSettingsManager
	{
		public static void AdjustForPreferenceChanges()
		{
			UIApplication.SharedApplication.IdleTimerDisabled = OBD2Device.Current.State == ConnectionStatus.Connected && GeneralPreferencesHandlers.KeepScreenOnWhenConnected;
		}
	}

	/// <summary>
	/// A root whose radio elements choose one value.
	/// </summary>
	public class RadioSelectionGroupRoot : RootElement
	{
		public RadioSelectionGroupRoot(string caption, RadioGroup group) : base(caption, group) { }

		public RadioGroup RadioGroup => (RadioGroup)Group;
	}
}
