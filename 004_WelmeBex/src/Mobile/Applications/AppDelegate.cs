// The code calls the application delegate App as well.
global using App = WelmeBex.Mobile.Applications.AppDelegate;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Foundation;
using UIKit;
using WelmeBex.Mobile.Applications.Components.PeripheralTypeManager;
using WelmeBex.Mobile.Applications.Utilities;
using WelmeBex.OBD2;
using WelmeBex.Utilities;
using WelmeBex.Utilities.FileManagement;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// The application delegate that UIApplication.Main creates: it opens the window on the main
	/// split view.
	/// </summary>
	[Register("AppDelegate")]
	public class AppDelegate : UIApplicationDelegate
	{
		public static bool IsRunningOnIOS7 => UIDevice.CurrentDevice.CheckSystemVersion(7, 0);

		public static bool IsRunningOnIOS8 => VersionHelper.IsVersion8OrLater;

		public override UIWindow Window { get; set; }

		public static AppDelegate Instance { get; private set; }

		public static AppDelegate Singleton => Instance;

		/// <summary>
		/// The navigation controller of the detail pane, which screens present from.
		/// </summary>
		public UINavigationController NavigationController => ((UISplitViewController)Window.RootViewController).ViewControllers[1] as UINavigationController;

		/// <summary>
		/// The dashboard pages, loaded from their files in Library when the Dashboard first shows.
		/// </summary>
		internal DashboardManager DashboardManager => dashboardManager ?? (dashboardManager = new DashboardManager(AppDirectories.Library, VehicleManagementBase.Current, new TraceStatusLog()));

		private DashboardManager dashboardManager;

		/// <summary>
		/// Status messages go to the trace log until the app's StatusDisplay is built.
		/// </summary>
		private class TraceStatusLog : IStatusLog
		{
			public void AddMessage(string message) => Trace.WriteLine(message);
			public void LogError(Exception ex) => ex.Log();
		}

		public static void InvokeOnMainThread(Action action) => MainThread.Invoke(action);

		public static void InvokeOnMainThreadDelayed(int milliseconds, Action action)
		{
			Task.Delay(milliseconds).ContinueWith(t => MainThread.Post(action));
		}

		public override bool FinishedLaunching(UIApplication application, NSDictionary launchOptions)
		{
			Instance = this;
			new VehicleManagementBase();
			Window = new UIWindow(UIScreen.MainScreen.Bounds);
			Window.RootViewController = new MainViewControlleriPad();
			Window.MakeKeyAndVisible();
			startConnectionLayer();
			return true;
		}

		/// <summary>
		/// The connection goes through the interface the settings name, asks the user to choose when
		/// several ECUs answer, and reports a failure.
		/// </summary>
		private void startConnectionLayer()
		{
			var settings = ApplicationMain.SettingsManager.Current;
			var device = OBD2Device.Current;
			device.Interface = OBDPeripheralTypeManager.Instance.GetCurrentVehicleInterfaceForConnectionMode(settings.ConnectionMode);
			settings.InterfaceCommunicationTypeChanged += (sender, e) => device.Interface = OBDPeripheralTypeManager.Instance.GetCurrentVehicleInterfaceForConnectionMode(settings.ConnectionMode);
			device.SelectEcu = args => new EcuSelectionHelper(args).ShowSelectorAndWaitForResult(Util.GetIndependentVisibleViewController, () => Util.GetIndependentVisibleViewController().View);
			device.ConnectionFailed += (sender, e) =>
			{
				var alert = UIAlertController.Create(e.ConnectionLost ? "Connection Lost" : "Connection Failed", e.Error.Message, UIAlertControllerStyle.Alert);
				alert.AddAction(UIAlertAction.Create("OK", UIAlertActionStyle.Default, null));
				Util.GetIndependentVisibleViewController().PresentViewController(alert, true, null);
			};
			if (settings.ConnectOnStart) OBD2Device.BeginReceivingData();
		}
	}
}
