using MonoTouch.Dialog;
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
	/// A root whose radio elements choose one value.
	/// </summary>
	public class RadioSelectionGroupRoot : RootElement
	{
		public RadioSelectionGroupRoot(string caption, RadioGroup group) : base(caption, group) { }

		public RadioGroup RadioGroup => (RadioGroup)Group;
	}
}
