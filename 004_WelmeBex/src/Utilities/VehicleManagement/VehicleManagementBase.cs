using System;
using System.Collections.Generic;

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
