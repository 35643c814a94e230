using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications.Components;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Mobile.Applications.Settings
{
	/// <summary>
	/// The vehicles the app knows: select one, scan it for enhanced PIDs, or delete it.
	/// </summary>
	public class VehicleManagementView : BaseDialogViewController
	{
		private readonly string message;

		public VehicleManagementView(string message)
		{
			this.message = message;
		}

		public override void ViewDidAppear(bool animated)
		{
			base.ViewDidAppear(animated);
			var management = (VehicleManagement)VehicleManagementBase.Current;
			var vehicles = new Section("Vehicles");
			foreach (var vehicle in management.Vehicles)
				vehicles.Add(new RootElement(vehicle == management.ActiveVehicle ? vehicle.VIN + " (active)" : vehicle.VIN)
				{
					new Section
					{
						new StyledStringElement("Select", () => { management.ActiveVehicle = vehicle; NavigationController.PopViewController(true); }),
						new StyledStringElement("Scan for Enhanced PIDs", () => management.ScanForSupportedEnhancedPids(true)),
						new StyledStringElement("Delete Vehicle", () => { management.DeleteVehicle(vehicle); NavigationController.PopViewController(true); })
					}
				});
			Root = new RootElement("Vehicles") { new Section(message), vehicles };
		}
	}

	/// <summary>
	/// Asks for a vehicle to be selected, so its diagnostic tables are extracted anew.
	/// </summary>
	public class ManualDiagnosticVersionDialog : VehicleManagementView
	{
		public ManualDiagnosticVersionDialog() : base("Select a vehicle to extract new management tables.") { }

		public void ShowCurrentDialogView() => NavigationHelper.ShowViewController(this);
	}
}
