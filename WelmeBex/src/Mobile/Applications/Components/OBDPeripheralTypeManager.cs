/*
 * Picks the vehicle interface from the stored settings. Each call reads the current settings and
 * builds a new interface object for the chosen communication type, and the static Instance gives
 * callers one shared manager.
 */
using WelmeBex.Mobile.Applications.BluetoothLE;
using WelmeBex.Mobile.Applications.Utilities;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications.Components.PeripheralTypeManager
{
	/// <summary>
	/// Makes the vehicle interface that the settings ask for.
	/// </summary>
	internal class OBDPeripheralTypeManager
	{
		public static OBDPeripheralTypeManager Instance { get; } = new OBDPeripheralTypeManager();

		public VehicleInterface GetCurrentVehicleInterfaceForConnectionMode(ConnectionMode connectionMode)
		{
			var settings = ApplicationMain.SettingsManager.Current;
			// Bluetooth reuses the last peripheral ID, and any type not listed here falls to the
			// Wi-Fi interface with its identity check.
			switch (settings.InterfaceCommunicationType)
			{
				case InterfaceCommunicationType.Bluetooth:
					return new CBVehicleInterface(settings.LastBluetoothLEPeripheralID);
				case InterfaceCommunicationType.ExternalAccessory:
					return new ExternalAccessoryVehicleInterface();
				case InterfaceCommunicationType.Vinli:
					return new JaldeVelVehicleInterface();
				default:
					return new TcpIpVehicleInterface(new OBDTcpIpAuthentication.OBDTcpIpAuthenticationValidator());
			}
		}
	}
}
