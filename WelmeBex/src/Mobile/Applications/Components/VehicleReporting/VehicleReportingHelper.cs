using System.IO;
using System.Threading;

using Foundation;

using WelmeBex.OBD2;
using WelmeBex.Utilities;
using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.Utilities.VehicleReporting;
using System.Linq;
using SupportedItemBitmap = WelmeBex.WebServices.VehicleReportingv2.SupportedItemBitmap;
using SupportedItemKeys = WelmeBex.WebServices.VehicleReportingv2.SupportedItemKeys;

namespace WelmeBex.Mobile.Applications.Components.VehicleReporting
{
	/// <summary>
	/// A common location for creating and miantaining miscellanous information needed to create a
	/// vehicle report.
	/// </summary>
	internal static class VehicleReportingHelper
	{
		/// <summary>
		/// Backing field.
		/// </summary>
		private static bool isInitialized;

		/// <summary>
		/// The vehicle reporter instance to use for all vehicle reporting information needed by the app.
		/// </summary>
		private static VehicleReporter vehicleReporter;

		/// <summary>
		/// Initializes the resources required to support vehicle data reporting.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
			OBD2Device.Current.StateChanged -= Status_AfterConnectionChanged;
			OBD2Device.Current.StateChanged += Status_AfterConnectionChanged;
			if (isInitialized)
			{
				return;
			}
			// The database's password is made once and kept in the keychain; the setting
			// VehicleReportingServiceUrl names the reporting service.
			NSUserDefaults defaults = NSUserDefaults.StandardUserDefaults;
			string password = KeyChain.GetValue("VehicleReportingDatabasePassword");
			if (password == null)
			{
				password = System.Guid.NewGuid().ToString("N");
				KeyChain.SetValue("VehicleReportingDatabasePassword", password);
			}
			string library = NSFileManager.DefaultManager.GetUrls(NSSearchPathDirectory.LibraryDirectory, NSSearchPathDomain.User)[0].Path;
			vehicleReporter = new VehicleReporter(Path.Combine(library, "VehicleReports.db3"), password, defaults.StringForKey("VehicleReportingServiceUrl"));
			isInitialized = true;
			SynchronizeVehicleData();
		}

		/// <summary>
		/// Notifies the vehicle data reporter that one or more characteristics on a vehicle have
		/// changed.
		/// </summary>
		/// <param name="vehicle">The vehicle that changed.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void NotifyVehicleBuildChanged(Vehicle vehicle)
		{
			// What the connection found out: the VIN and the supported PIDs of the vehicle's ECU.
			var device = OBD2Device.Current;
			var ecu = device.SelectedEcu == null ? string.Empty : device.SelectedEcu.Id;
			var supported = device.SupportedPIDBitmaps.Select(b => new SupportedItemBitmap { Key = SupportedItemKeys.Mode01, Ecu = ecu, SupportedItemsRequest = b.Key, SupportedItems = b.Value }).ToList();
			vehicleReporter.Report(new WebServices.VehicleReportingv2.Vehicle { Vin = vehicle.VIN }, device.AdapterIdentity, supported);
			SynchronizeVehicleData();
		}

		/// <summary>
		/// Synchronizes the vehicle data.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void SynchronizeVehicleData()
		{
			var reporter = vehicleReporter;
			ThreadPool.QueueUserWorkItem(state =>
			{
				try { reporter.Synchronize(); }
				catch (System.Exception ex) { StatusDisplay.Current?.LogError(ex); }
			});
		}

		/// <summary>
		/// When an interface is connected, notifies the <c>VehicleReporter</c> of the
		/// discovered vehicle information.
		/// </summary>
		/// <param name="sender">The object the event is attached to.</param>
		/// <param name="e">The connection state event arguments.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void Status_AfterConnectionChanged(object sender, ConnectionStateEventArgs e)
		{
			SynchronizeVehicleData();
		}
	}
}
