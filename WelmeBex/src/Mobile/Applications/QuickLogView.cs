using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.Mobile.Applications.Logs;
using WelmeBex.OBD2;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// Starts a data log of the chosen items as soon as it opens (when connected and items are
	/// chosen), and shows the recording with Stop or Start, and the items with the way to choose them.
	/// </summary>
	public class QuickLogView : BaseDialogViewController
	{
		public override void ViewDidLoad()
		{
			base.ViewDidLoad();
			if (CSVLogRecorder.Current == null && OBD2Device.Current.State == ConnectionStatus.Connected && CSVLogRecorder.LoggedItems().Length > 0)
				CSVLogRecorder.Start(VehicleManagementBase.Current.ActiveVehicle?.VIN);
			Root = new QuickLogRoot();
		}

		private class QuickLogRoot : RootElement, IShownRoot
		{
			public QuickLogRoot() : base(Strings.Quick_Log)
			{
				Shown(true);
			}

			public void Shown(bool shown)
			{
				if (!shown) return;
				Clear();
				var recording = CSVLogRecorder.Current;
				var items = CSVLogRecorder.LoggedItems();
				Add(new Section(recording == null ? "Not Recording" : "Recording " + recording.LogFile.FileName)
				{
					items.Length == 0 ? new StyledStringElement("No items are chosen for logging.") : new StyledStringElement(recording == null ? "Start Recording" : "Stop Recording", () =>
					{
						if (CSVLogRecorder.Current == null) CSVLogRecorder.Start(VehicleManagementBase.Current.ActiveVehicle?.VIN);
						else CSVLogRecorder.Current.Stop();
						Shown(true);
					})
				});
				var logged = new Section("Logged Items");
				foreach (var item in items) logged.Add(new StyledStringElement(item.Name, item.Unit));
				logged.Add(new StyledStringElement("Logging Setup", () => NavigationHelper.ShowViewController(new LoggingSetupView())));
				Add(logged);
			}
		}
	}
}
