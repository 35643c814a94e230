using System;

namespace WelmeBex.Utilities.VehicleManagement
{
	/// <summary>
	/// A vehicle the app has met, known by its VIN.
	/// </summary>
	public class Vehicle
	{
		private Action<Vehicle> configurationChanged;

		public Vehicle(string vin)
		{
			VIN = vin;
		}

		public string VIN { get; private set; }

		private VehicleDataStore dataStore;

		public VehicleDataStore GetDataStore() => dataStore ?? (dataStore = new VehicleDataStore(VIN));

		public WelmeBex.Mobile.Applications.Logging.MessageLogGraphView MessageLogGraphView { get; } = new WelmeBex.Mobile.Applications.Logging.MessageLogGraphView();

		/// <summary>
		/// The callback runs now and again whenever the vehicle's configuration changes.
		/// </summary>
		public void RegisterVehicleConfigurationChanged(Action<Vehicle> callback)
		{
			configurationChanged = callback;
			callback(this);
		}

		public void NotifyConfigurationChanged()
		{
			if (configurationChanged != null) configurationChanged(this);
		}
	}

	public class VehicleEventArgs : EventArgs
	{
		public VehicleEventArgs(Vehicle vehicle)
		{
			Vehicle = vehicle;
		}

		public Vehicle Vehicle { get; private set; }
	}
}
