using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CoreLocation;
using Foundation;
using MessageUI;
using MonoTouch.Dialog;
using UIKit;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.Mobile.Applications.LoggableItems;
using WelmeBex.Mobile.Applications.Maps;
using WelmeBex.OBD2;
using WelmeBex.Utilities.FileManagement;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Mobile.Applications.Logs
{
	// What the data logs' detail screen and recording root do with a log.

	/// <summary>
	/// Records the chosen items into a new CSV data log, one line per poll, with the device's
	/// position when it has one; values are metric, as decoded.
	/// </summary>
	public class CSVLogRecorder
	{
		public const string DefaultLoggedItems = "Engine RPM,Vehicle Speed,Throttle Position,Coolant Temperature";

		private readonly LoggableItem[] items = LoggedItems();
		private readonly CLLocationManager location = new CLLocationManager();
		private readonly int lineLimit;
		private int lines;
		private bool stopped;

		/// <summary>
		/// Raised when a log is finished, so the list can show it.
		/// </summary>
		public static event Action<CSVLogFile> LogCreated;

		/// <summary>
		/// The recording that the recording root started, while it runs.
		/// </summary>
		public static CSVLogRecorder Current { get; private set; }

		/// <summary>
		/// A line limit of 0 records until Stop.
		/// </summary>
		public CSVLogRecorder(string vin, int lineLimit)
		{
			this.lineLimit = lineLimit;
			Directory.CreateDirectory(CSVLogging.LogDirectory);
			LogFile = new CSVLogFile(Path.Combine(CSVLogging.LogDirectory, (string.IsNullOrEmpty(vin) ? "" : vin + " ") + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-fff", CultureInfo.InvariantCulture) + ".csv"));
			File.WriteAllText(LogFile.FilePath, "Time,Latitude,Longitude" + string.Concat(items.Select(i => "," + i.Name + " (" + i.Unit + ")")) + "\n");
			location.StartUpdatingLocation();
			OBD2Device.Current.RequirePIDs(this, items.SelectMany(i => i.RequiredPIDs).Distinct().ToArray());
			OBD2Device.Current.PIDFrameCompleted += frameCompleted;
		}

		public CSVLogFile LogFile { get; private set; }

		/// <summary>
		/// The items chosen for logging: their names in the logged-items preference, comma separated.
		/// </summary>
		public static LoggableItem[] LoggedItems()
		{
			return Preferences.GetPreference(AppPreferences.DataLogging_LoggedItems, DefaultLoggedItems).Split(',')
				.Select(LoggableItems.LoggableItems.FromName).Where(i => i != null).ToArray();
		}

		public static void Start(string vin)
		{
			Current = new CSVLogRecorder(vin, 0);
		}

		public void Stop()
		{
			stopped = true;
			OBD2Device.Current.PIDFrameCompleted -= frameCompleted;
			OBD2Device.Current.ReleasePIDs(this);
			location.StopUpdatingLocation();
			if (Current == this) Current = null;
			if (LogCreated != null) LogCreated(LogFile);
		}

		private void frameCompleted(object sender, PIDFrameCompletedEventArgs e)
		{
			if (stopped) return;
			var position = location.Location;
			File.AppendAllText(LogFile.FilePath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)
				+ (position == null ? ",," : string.Format(CultureInfo.InvariantCulture, ",{0:0.000000},{1:0.000000}", position.Coordinate.Latitude, position.Coordinate.Longitude))
				+ string.Concat(items.Select(i => string.Format(CultureInfo.InvariantCulture, ",{0:0.###}", i.GetValue(OBD2Device.Current.LatestValue)))) + "\n");
			if (++lines == lineLimit) Stop();
		}
	}

	/// <summary>
	/// Saves the vehicle's current readings as a data log of one line; the other logs may go at the
	/// same time.
	/// </summary>
	public class SaveReadingsUI
	{
		private readonly Action deleteFiles;

		public SaveReadingsUI(Action deleteFiles)
		{
			this.deleteFiles = deleteFiles;
		}

		public void Execute(Element element)
		{
			var connected = OBD2Device.Current.State == ConnectionStatus.Connected;
			var alert = UIAlertController.Create("Save Readings", connected ? "Save the current readings as a data log?" : "Connect to a vehicle to read its values.", UIAlertControllerStyle.Alert);
			if (connected)
			{
				alert.AddAction(UIAlertAction.Create("Save", UIAlertActionStyle.Default, a => save()));
				alert.AddAction(UIAlertAction.Create("Delete Other Logs and Save", UIAlertActionStyle.Destructive, a => { deleteFiles(); save(); }));
			}
			alert.AddAction(UIAlertAction.Create(Strings.Cancel, UIAlertActionStyle.Cancel, null));
			Util.GetIndependentVisibleViewController().PresentViewController(alert, true, null);
		}

		private static void save()
		{
			new CSVLogRecorder(VehicleManagementBase.Current.ActiveVehicle?.VIN, 1);
		}
	}

	/// <summary>
	/// The recording controls of a vehicle's root: the items a log records, and Start or Stop.
	/// </summary>
	public class BeginRecordingController
	{
		private readonly Vehicle vehicle;

		public BeginRecordingController(Vehicle vehicle)
		{
			this.vehicle = vehicle;
		}

		public event EventHandler UnitsOfMeasureChanged;

		public void GenerateRoot(RootElement root)
		{
			root.Clear();
			var items = new Section("Logged Items");
			foreach (var item in CSVLogRecorder.LoggedItems()) items.Add(new StyledStringElement(item.Name, item.Unit));
			root.Add(items);
			var recording = CSVLogRecorder.Current;
			root.Add(new Section(recording == null ? null : "Recording " + recording.LogFile.FileName)
			{
				new StyledStringElement(recording == null ? "Start Recording" : "Stop Recording", () =>
				{
					if (CSVLogRecorder.Current == null) CSVLogRecorder.Start(vehicle.VIN);
					else CSVLogRecorder.Current.Stop();
					GenerateRoot(root);
				})
			});
		}
	}

	/// <summary>
	/// An e-mail of a data log, with the log and the global log files attached.
	/// </summary>
	public class ShareLogsViaEmail : UIViewController
	{
		private readonly CSVLogFile file;
		private readonly string details;
		private readonly string emailSubject;

		public ShareLogsViaEmail(CSVLogFile file, string details, string emailSubject)
		{
			this.file = file;
			this.details = details;
			this.emailSubject = emailSubject;
			Title = emailSubject;
		}

		public override void ViewDidAppear(bool animated)
		{
			base.ViewDidAppear(animated);
			var mail = Compose(emailSubject, details, new[] { file.FilePath }.Concat(VehicleConfiguration.GetGlobalLogFiles()));
			mail.Finished += (sender, e) => NavigationController.PresentingViewController.DismissViewController(true, null);
			PresentViewController(mail, true, null);
		}

		internal static MFMailComposeViewController Compose(string subject, string body, IEnumerable<string> files)
		{
			var mail = new MFMailComposeViewController();
			mail.SetSubject(subject);
			mail.SetMessageBody(body, false);
			foreach (var f in files) mail.AddAttachmentData(NSData.FromFile(f), f.EndsWith(".csv") ? "text/csv" : "text/plain", Path.GetFileName(f));
			return mail;
		}

		/// <summary>
		/// Shows the ways to share the files, one row each.
		/// </summary>
		public static void ShareLogs(UIViewController controller, List<Section> sections, string[] filePaths)
		{
			var dvc = new DialogViewController(new RootElement(Strings.Share + " " + string.Join(", ", filePaths.Select(Path.GetFileName))) { sections });
			dvc.NavigationItem.RightBarButtonItem = new UIBarButtonItem(UIBarButtonSystemItem.Done, (sender, e) => dvc.DismissViewController(true, null));
			controller.PresentViewController(new UINavigationController(dvc), true, null);
		}
	}

	/// <summary>
	/// Opens a log on the Maps page.
	/// </summary>
	public class OpenLogsInMaps
	{
		private readonly CSVLogFile file;

		public OpenLogsInMaps(CSVLogFile file, string details)
		{
			this.file = file;
		}

		public void OpenMaps(UIViewController controller, object region)
		{
			var page = new MapsOverlayView(file);
			page.NavigationItem.RightBarButtonItem = new UIBarButtonItem(UIBarButtonSystemItem.Done, (sender, e) => page.DismissViewController(true, null));
			controller.PresentViewController(new UINavigationController_MapsMagic(page) { ModalPresentationStyle = UIModalPresentationStyle.FullScreen }, true, null);
		}
	}

	public class OpenLogsInCSVMappingView
	{
		private readonly UINavigationController navigationController;

		public OpenLogsInCSVMappingView(UINavigationController navigationController)
		{
			this.navigationController = navigationController;
		}

		public void OpenCsv(UIViewController controller)
		{
			controller.PresentViewController(navigationController, true, null);
		}
	}

	/// <summary>
	/// A log's readings on a map, with a button that closes it.
	/// </summary>
	public class LoggingOnMapsView : UIViewController
	{
		private readonly PathView path = new PathView();

		public UIButton CloseButton { get; } = new UIButton();

		public override void ViewDidLoad()
		{
			base.ViewDidLoad();
			CloseButton.SetTitle("Close", UIControlState.Normal);
			CloseButton.TouchUpInside += (sender, e) => DismissViewController(true, null);
			View.AddSubview(CloseButton);
			View.AddSubview(path);
		}

		public void LogReturnedData(AccelerometerReadings instances)
		{
			path.Show(instances, overlay => new PathOverlayRenderer(overlay));
		}
	}

	public class LogReturnedDataOnMapsViewController : LoggingOnMapsView
	{
		public void LogReturnedItems(AccelerometerReadings instances)
		{
			LogReturnedData(instances);
		}
	}

	/// <summary>
	/// The CSV mapping view: the readings of a CSV file on a map, under the file's name.
	/// </summary>
	public class MapCSVLogController : LoggingOnMapsView
	{
		public MapCSVLogController(AccelerometerReadings readings, string fileName)
		{
			Title = fileName;
			LogReturnedData(readings);
		}
	}

	/// <summary>
	/// A flat bar button style whose click runs the given action with the visible controller.
	/// </summary>
	public class BarButtonStyle_Flat
	{
		private readonly Action<UIViewController> onClick;

		public BarButtonStyle_Flat(Action<UIViewController> onClick)
		{
			this.onClick = onClick;
		}

		public void ButtonClicked(object sender, EventArgs e)
		{
			onClick(Util.GetIndependentVisibleViewController());
		}
	}

	public class UINavigationController_MapsMagic : UINavigationController
	{
		public UINavigationController_MapsMagic(UIViewController rootViewController) : base(rootViewController) { }
	}

	public static class DatabaseUtility
	{
		/// <summary>
		/// This device's gauge set: its tablet format and gauge list.
		/// </summary>
		public static Tuple<string, string> GetDeviceIndependentGaugePreferences()
		{
			var standard = DefaultSettings.PreferencesCombos.First();
			return Tuple.Create(Preferences.GetPreference(GaugeSetPreferences.TabletKey, standard.Item1), Preferences.GetPreference(GaugeSetPreferences.GaugesKey, standard.Item2));
		}
	}

	public static class DefaultSettings
	{
		/// <summary>
		/// The preset gauge sets: a tablet format and a gauge list, gauges separated by '/'.
		/// </summary>
		public static IEnumerable<Tuple<string, string>> PreferencesCombos => new[]
		{
			Tuple.Create("Tablet", "Engine RPM/Vehicle Speed/Throttle Position/Fuel Economy"),
			Tuple.Create("Phone", "Engine RPM/Vehicle Speed")
		};
	}

	/// <summary>
	/// A gauge set to save as this device's: the gauge list keeps the gauges available.
	/// </summary>
	public class GaugeSetPreferences
	{
		public const string TabletKey = "GaugeSetTablet";
		public const string GaugesKey = "GaugeSetGauges";

		private readonly string tablet;
		private readonly string gauges;

		public GaugeSetPreferences(string tablet, string gauges, string[] availableGauges)
		{
			this.tablet = tablet;
			this.gauges = string.Join("/", gauges.Split('/').Where(availableGauges.Contains));
		}

		public void SavePreferences()
		{
			Preferences.SetPreference(TabletKey, tablet);
			Preferences.SetPreference(GaugesKey, gauges);
		}
	}

	public static class Gauge
	{
		public static string[] AvailableGauges()
		{
			return LoggableItems.LoggableItems.All.Select(i => i.Name).ToArray();
		}
	}

	public static class VehicleConfiguration
	{
		/// <summary>
		/// The app's own log files: the debug information under Documents.
		/// </summary>
		public static string[] GetGlobalLogFiles()
		{
			var folder = Path.Combine(AppDirectories.Documents, "debug-info");
			return Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
		}
	}
}
