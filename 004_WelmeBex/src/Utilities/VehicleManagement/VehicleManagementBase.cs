using System;
using System.Collections.Generic;
using System.Threading;
using Foundation;
using WelmeBex.Device;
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
			// The connected vehicle, known by the VIN it reports (empty when it reports none), becomes
			// the active one.
			OBD2Device.Current.StateChanged += (sender, e) =>
			{
				if (e.CurrentStatus != ConnectionStatus.Connected || Current != this) return;
				ThreadPool.QueueUserWorkItem(_ =>
				{
					var vin = string.Empty;
					try { VehicleInfoTools.Read(); vin = VehicleInfoTools.VIN ?? vin; }
					catch (Exception) { }
					MainThread.Post(() => { if (Current == this) ActiveVehicle = Vehicles.Find(v => v.VIN == vin) ?? new Vehicle(vin); });
				});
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
