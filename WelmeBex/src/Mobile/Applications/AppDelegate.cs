// The code calls the application delegate App as well.
global using App = WelmeBex.Mobile.Applications.AppDelegate;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using WelmeBex.Mobile.Applications.Components.VehicleReporting;
using CoreLocation;
using Dropbox;
using Foundation;
using UIKit;
using WelmeBex.Mobile.Applications.Components;
using WelmeBex.Mobile.Applications.Components.PeripheralTypeManager;
using WelmeBex.Mobile.Applications.iOS.WatchKit;
using WelmeBex.Mobile.Applications.LoggingAndReports;
using WelmeBex.Mobile.Applications.Utilities;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Logging;
using WelmeBex.Shared.InAppPurchasing;
using WelmeBex.Utilities;
using WelmeBex.Utilities.FileManagement;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// The application delegate that UIApplication.Main creates: it starts the status display (debug log
	/// under Documents), the notifications and the statistics, opens the window on the main split view
	/// and then shows the start-up prompts.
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
		/// True when the device is on a Wi-Fi network.
		/// </summary>
		public bool IsWifiAvailable => WifiHelper.CurrentSSID != null;

		/// <summary>
		/// The app's Dropbox account link; the app's own key and secret are set when it is registered.
		/// </summary>
		public static DropboxSession DropboxSession { get; private set; }

		private const string DropboxAppKey = "YOUR_DROPBOX_APP_KEY", DropboxAppSecret = "YOUR_DROPBOX_APP_SECRET";

		/// <summary>
		/// The navigation controller of the detail pane, which screens present from.
		/// </summary>
		public UINavigationController NavigationController => ((UISplitViewController)Window.RootViewController).ViewControllers[1] as UINavigationController;

		/// <summary>
		/// The dashboard pages, loaded from their files in Library when the Dashboard first shows.
		/// </summary>
		internal DashboardManager DashboardManager => dashboardManager ?? (dashboardManager = new DashboardManager(AppDirectories.Library, VehicleManagementBase.Current, StatusDisplay.Current));

		private DashboardManager dashboardManager;

		public static void InvokeOnMainThread(Action action) => MainThread.Invoke(action);

		/// <summary>
		/// Opens the feedback e-mail to support.
		/// </summary>
		public static void SendSupportRequest() => AlertHelper.OpenEmailFeedbacklient();

		/// <summary>
		/// Puts the file in the app's Dropbox folder.
		/// </summary>
		public void ShareViaDropbox(string filePath) => ApplicationMain.MobileCloudManager.UploadFile(filePath, MobileCloudManager.AppFolder);

		public static void InvokeOnMainThreadDelayed(int milliseconds, Action action)
		{
			Task.Delay(milliseconds).ContinueWith(t => MainThread.Post(action));
		}

		public override bool FinishedLaunching(UIApplication application, NSDictionary launchOptions)
		{
			Instance = this;
			ThemeManager.Initialize();
			OBD2Device.Current = new OBD2Device();
			new StatusDisplay(AppDirectories.Documents).RegisterCommunicationErrorViewer(new DialogDisplay());
			var store = new InAppPurchaseManager(StatusDisplay.Current);
			store.RegisterTransactionObserver();
			EnhancedDiagnosticProductHelper.InitializeInAppProductIdentifiers(store);
			NotificationHelper.RegisterNotificationTypes();
			GoogleAnalyticsHelper.Initialize();
			DropboxSession = new DropboxSession(DropboxAppKey, DropboxAppSecret);
			if (DropboxSession.IsLinked) syncToDropbox();
			new Components.VehicleManagement();
			Window = new UIWindow(UIScreen.MainScreen.Bounds);
			Window.RootViewController = new MainViewControlleriPad();
			Window.MakeKeyAndVisible();
			startConnectionLayer();
			AlertHelper.ShowStartupDialogs(Window.RootViewController);
			return true;
		}

		/// <summary>
		/// Dropbox comes back to the app here once an account is linked; the CSV logs are synced then.
		/// </summary>
		public override bool OpenUrl(UIApplication app, NSUrl url, NSDictionary options)
		{
			if (!url.AbsoluteString.StartsWith("db-" + DropboxAppKey + ":") || !DropboxSession.IsLinked) return false;
			syncToDropbox();
			return true;
		}

		private static void syncToDropbox()
		{
			try { new DropboxDataSync().RunSynchronization(); }
			catch (Exception ex) { Logger.Log(ex.Message, Logger.LogItemType.Error); }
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
			device.Error += (sender, ex) => StatusDisplay.Current.DisplayErrorDialog(ex);
			device.SelectEcu = args => new EcuSelectionHelper(args).ShowSelectorAndWaitForResult(Util.GetIndependentVisibleViewController, () => Util.GetIndependentVisibleViewController().View);
			// A failure or a lost connection is logged and posted as a notification, which the
			// user sees with a button to try again.
			device.ConnectionFailed += (sender, e) =>
			{
				StatusDisplay.Current.LogError(e.Error);
				if (e.ConnectionLost) NotificationHelper.DisplayDisconnectNotification();
				else NotificationHelper.DisplayConnectionFailureNotification(e.Error.Message);
			};
			// In automatic mode, joining another Wi-Fi network (the adapter's) connects.
			wifiNetworkChanged = (sender, e) =>
			{
				if (settings.ConnectionMode == ConnectionMode.Automatic && settings.InterfaceCommunicationType == InterfaceCommunicationType.TcpIp
					&& WifiHelper.CurrentSSID != null && device.State == ConnectionStatus.Disconnected)
					MainThread.Post(OBD2Device.BeginReceivingData);
			};
			WifiHelper.SSIDChanged += wifiNetworkChanged;
			device.StateChanged += (sender, e) =>
			{
				if (e.CurrentStatus == ConnectionStatus.Connected) UIHelper.EnableKeepScreenOn();
				else if (e.CurrentStatus == ConnectionStatus.Disconnected) UIHelper.DisableKeepScreenOn();
				if (e.CurrentStatus == ConnectionStatus.Connected) registerAdapter(device);
				// Where and when a connection ended is kept as the parked position, none without a position.
				if (e.CurrentStatus == ConnectionStatus.Connected) location.StartUpdatingLocation();
				else if (e.PreviousStatus == ConnectionStatus.Connected)
				{
					var position = location.Location;
					Preferences.SetPreference(AppPreferences.LastParkedInformation, position == null ? null : string.Format(CultureInfo.InvariantCulture, "{0:0.000000},{1:0.000000},{2:yyyy-MM-dd HH:mm:ss}", position.Coordinate.Latitude, position.Coordinate.Longitude, DateTime.Now));
					location.StopUpdatingLocation();
				}
			};
			// The connected vehicle is reported; the reports are kept and synchronised.
			VehicleReportingHelper.Initialize();
			VehicleManagementBase.Current.ActiveVehicleChanged += (sender, e) => { if (e.Vehicle != null) VehicleReportingHelper.NotifyVehicleBuildChanged(e.Vehicle); };
			if (settings.ConnectOnStart) OBD2Device.BeginReceivingData();
		}

		private EventHandler<EventArgs> wifiNetworkChanged;

		private readonly CLLocationManager location = new CLLocationManager();

		/// <summary>
		/// The adapter that identified itself is registered with the registration service that the
		/// setting RegistrationServiceUrl names.
		/// </summary>
		private static void registerAdapter(OBD2Device device)
		{
			if (NSUserDefaults.StandardUserDefaults.StringForKey("RegistrationServiceUrl") == null) return;
			ThreadPool.QueueUserWorkItem(_ =>
			{
				try { WebServices.OBDLink.OBDLinkRegistrationHelper.RegisterDevice("OBDII", "ELM", device.AdapterIdentity, device.AdapterDescription, string.Empty, device.AdapterIdentity + " on " + device.Interface.GetType().Name); }
				catch (Exception ex) { StatusDisplay.Current.LogError(ex); }
			});
		}

		public override void WillTerminate(UIApplication application)
		{
			WifiHelper.SSIDChanged -= wifiNetworkChanged;
			StoreKit.SKPaymentQueue.DefaultQueue.RemoveTransactionObserver(InAppPurchaseManager.Current.transactionObserver);
			StatusDisplay.Current.Shutdown();
		}

		public override void OnActivated(UIApplication application) => UIHelper.IsInForeground = true;

		public override void DidEnterBackground(UIApplication application) => UIHelper.IsInForeground = false;

		public override void ReceivedLocalNotification(UIApplication application, UILocalNotification notification)
		{
			NotificationHelper.HandleReceivedLocalNotification(application, notification, Window.RootViewController);
		}

		/// <summary>
		/// The watch's request: its code's name under "Request", an argument under "Argument". The reply is
		/// made of what the app keeps, or says what it does not have.
		/// </summary>
		public override void HandleWatchKitExtensionRequest(UIApplication application, NSDictionary userInfo, Action<NSDictionary> reply)
		{
			WatchRequestCode code;
			var argument = userInfo["Argument"]?.ToString();
			var response = new WatchKitResponse();
			if (!Enum.TryParse(userInfo["Request"]?.ToString(), out code) || !Enum.IsDefined(typeof(WatchRequestCode), code))
				response.Error = "Unknown request: " + userInfo["Request"];
			else switch (code)
			{
				case WatchRequestCode.GetIsConnnected:
					response = new BoolWatchKitResponse(OBD2Device.Current.State == ConnectionStatus.Connected);
					break;
				case WatchRequestCode.ReadPid:
					var pid = PIDs.FromRequest(argument?.ToUpperInvariant());
					var value = pid == null ? null : OBD2Device.Current.LatestValue(pid);
					if (value == null) response.Error = "No value of PID " + argument + " has been read";
					else response.Values[pid.Name] = PIDGridViewCell.FormatValue(pid, value.Value, UnitsPreferencesHandlers.UnitSystem);
					break;
				case WatchRequestCode.GetLastTripStats:
					var trip = BaseDialogViewController.MostRecentDisplayableVehicle?.GetDataStore().TripMeters;
					if (trip == null) response.Error = "No vehicle has been met";
					else
					{
						response.Values["Distance"] = TripMeters.format(trip.Distance, "km");
						response.Values["Time"] = trip.Time.ToString(@"h\:mm\:ss");
						response.Values["Fuel"] = TripMeters.format(trip.Fuel, "L");
					}
					break;
				case WatchRequestCode.GetVehicleHealth:
					// The report's first items are the monitor status and the trouble codes, each "name: text";
					// with none run since the start, the newest stored report answers.
					var report = DiagnosticReportSequencer.Report;
					if (report == null) DiagnosticReportWorker.EnumerateCompleteReports((vehicle, stored) => report = new Reports.DiagnosticReport(vehicle));
					if (report == null) response.Error = "No diagnostic report has run";
					else foreach (var item in report.Stored.Items.Take(2)) response.Values[item.Substring(0, item.IndexOf(": "))] = item.Substring(item.IndexOf(": ") + 2);
					break;
				case WatchRequestCode.GetLastParkedInformation:
					var parked = Preferences.GetPreference(AppPreferences.LastParkedInformation, null)?.Split(',');
					if (parked == null) response.Error = "No parked position is kept";
					else
					{
						response.Values["Latitude"] = parked[0];
						response.Values["Longitude"] = parked[1];
						response.Values["Time"] = parked[2];
					}
					break;
				case WatchRequestCode.ScheduleNotification:
					if (string.IsNullOrEmpty(argument)) response.Error = "No notification text";
					else NotificationHelper.DisplayWatchNotification(argument);
					break;
				case WatchRequestCode.ClearNotifications:
					NotificationHelper.ClearNotifications();
					break;
			}
			reply(response.ToDictionary());
		}

	}
}
