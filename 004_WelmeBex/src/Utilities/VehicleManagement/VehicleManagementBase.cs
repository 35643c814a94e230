using System;
using System.Collections.Generic;
using WelmeBex.OBD2;

namespace WelmeBex.Utilities.VehicleManagement
{
	/// <summary>
	/// The vehicles the app knows and the active one.
	/// </summary>
	public class VehicleManagementBase
	{
		private Vehicle activeVehicle;

		public VehicleManagementBase()
		{
			Current = this;
			// No VIN is read yet: a connection makes a vehicle of unknown VIN the active one when none is.
			OBD2Device.Current.StateChanged += (sender, e) =>
			{
				if (e.CurrentStatus == ConnectionStatus.Connected && Current == this && ActiveVehicle == null) ActiveVehicle = new Vehicle(string.Empty);
			};
		}

		public static VehicleManagementBase Current { get; private set; }

		public List<Vehicle> Vehicles { get; } = new List<Vehicle>();

		public event EventHandler<VehicleEventArgs> ActiveVehicleChanged;

		public Vehicle ActiveVehicle
		{
			get { return activeVehicle; }
			set
			{
				activeVehicle = value;
				if (value != null && !Vehicles.Contains(value)) Vehicles.Add(value);
				if (ActiveVehicleChanged != null) ActiveVehicleChanged(this, new VehicleEventArgs(value));
			}
		}
	}
}
