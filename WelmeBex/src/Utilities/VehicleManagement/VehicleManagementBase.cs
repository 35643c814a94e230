using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Foundation;
using WelmeBex.Device;
using UIKit;
using WelmeBex.Mobile.Applications;
using WelmeBex.OBD2;

namespace WelmeBex.Utilities.VehicleManagement
{
	/// <summary>
	/// The vehicles the app knows, each kept in a file of the vehicles' folder, and the active one.
	/// </summary>
	public class VehicleManagementBase
	{
		private static readonly Mobile.Applications.Components.UserSettingsFileNameHost Host = Mobile.Applications.Components.VehiclesHost.Instance;

		private Vehicle activeVehicle;

		public VehicleManagementBase()
		{
			Current = this;
			LoadVehicles();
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

		/// <summary>
		/// Adds the vehicles kept in the folder that are not known yet; a file is named by the VIN.
		/// The known ones read their trip meters again.
		/// </summary>
		public void LoadVehicles()
		{
			foreach (var vehicle in Vehicles) vehicle.GetDataStore().TripMeters.Read();
			foreach (var vin in Directory.CreateDirectory(Host.Folder).GetFiles("*.xml").Select(f => Path.GetFileNameWithoutExtension(f.Name)))
				if (!Vehicles.Exists(v => v.VIN == vin)) Vehicles.Add(new Vehicle(vin));
		}

		public event EventHandler<VehicleEventArgs> ActiveVehicleChanged;

		public Vehicle ActiveVehicle
		{
			get { return activeVehicle; }
			set
			{
				activeVehicle = value;
				if (value != null && !Vehicles.Contains(value))
				{
					Vehicles.Add(value);
					new XElement("Vehicle", new XAttribute("VIN", value.VIN)).Save(Host.FileOf(value.VIN));
				}
				if (ActiveVehicleChanged != null) ActiveVehicleChanged(this, new VehicleEventArgs(value));
			}
		}

		public void DeleteVehicle(Vehicle vehicle)
		{
			Vehicles.Remove(vehicle);
			File.Delete(Host.FileOf(vehicle.VIN));
			File.Delete(Mobile.Applications.Components.TripStatisticsHost.Instance.FileOf(vehicle.VIN));
		}

		private bool isLoadingVehicleData;

		/// <summary>
		/// True while the vehicle's data is read; whoever reads it sets it.
		/// </summary>
		public bool IsLoadingVehicleData
		{
			get { return isLoadingVehicleData; }
			set
			{
				isLoadingVehicleData = value;
				OnIsLoadingVehicleDataChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The vehicle connected to is known.
		/// </summary>
		public bool DescribeVehicleComplete => ActiveVehicle != null;

		protected virtual void HandleException(Exception ex) { }

		protected void InvokeOnMainThread(Action action) => UIApplication.SharedApplication.InvokeOnMainThread(action);

		protected void RunOnUiThread(Action action) => EnqueueOperation(action);

		/// <summary>
		/// Runs the action on the main thread after what is queued there; its failure is handled.
		/// </summary>
		protected void EnqueueOperation(Action action)
		{
			UIApplication.SharedApplication.BeginInvokeOnMainThread(() =>
			{
				try { action(); }
				catch (Exception ex) { HandleException(ex); }
			});
		}

		/// <summary>
		/// Disconnects and shows the vehicles, with the reason.
		/// </summary>
		protected void DisconnectInterfaceAndBringUpVehicleManagement(string message)
		{
			OBD2Device.Disconnect();
			NavigationHelper.ShowViewController(new Mobile.Applications.Settings.VehicleManagementView(message));
		}

		/// <summary>
		/// The interface is taken for the scan of the vehicle's enhanced PIDs.
		/// </summary>
		protected void OnVehicleMgtScanForSupportedEndanced(VehicleManagementEventArgs e)
		{
			ObdCommunications.InterfaceStateAccess = AccessState.Busy;
			OnEnhancedDiagnosticSupportedPidScanRequired(e);
		}

		protected virtual void OnIsLoadingVehicleDataChanged(EventArgs e) { }

		protected virtual void OnEnhancedDiagnosticSupportedPidScanRequired(EventArgs e) { }

		protected virtual void OnIncompatibleDiagnosticDatabaseVersionDetected(IncompatibleDiagnosticDatabaseVersionEventArgs e) { }

		protected virtual void OnUnableToReadAndDetermineVinDueToUnsafeConditions(EventArgs e) { }
	}

	public class VehicleManagementEventArgs : EventArgs
	{
	}

	public class IncompatibleDiagnosticDatabaseVersionEventArgs : EventArgs
	{
	}
}
