using System;
using System.Collections.Generic;
using CoreGraphics;
using MonoTouch.Dialog;
using UIKit;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Mobile.Applications.Logs
{
	// What the data logs' detail screen and recording root do with a log (job C2-C4).

	public class SaveReadingsUI
	{
		public SaveReadingsUI(Action deleteFiles) { throw new NotImplementedException(); }
		public void Execute(Element element) { throw new NotImplementedException(); }
	}

	public class BeginRecordingController
	{
		public BeginRecordingController(Vehicle vehicle) { throw new NotImplementedException(); }
		public event EventHandler UnitsOfMeasureChanged;
		public void GenerateRoot(RootElement root) { throw new NotImplementedException(); }
	}

	public class ShareLogsViaEmail : UIViewController
	{
		public ShareLogsViaEmail(CSVLogFile file, string details, string emailSubject) { throw new NotImplementedException(); }
		public static void ShareLogs(UIViewController controller, List<Section> sections, string[] filePaths) { throw new NotImplementedException(); }
	}

	public class OpenLogsInMaps
	{
		public OpenLogsInMaps(CSVLogFile file, string details) { throw new NotImplementedException(); }
		public void OpenMaps(UIViewController controller, object region) { throw new NotImplementedException(); }
	}

	public class OpenLogsInCSVMappingView
	{
		public OpenLogsInCSVMappingView(UINavigationController navigationController) { throw new NotImplementedException(); }
		public void OpenCsv(UIViewController controller) { throw new NotImplementedException(); }
	}

	public class MapCSVLogController : UIViewController
	{
		public MapCSVLogController(AccelerometerReadings readings, string fileName) { throw new NotImplementedException(); }
	}

	public class AccelerometerReadings
	{
		public static AccelerometerReadings FromCSV(string[] lines) { throw new NotImplementedException(); }
	}

	public class LoggingOnMapsView : UIViewController
	{
		public UIButton CloseButton { get; } = new UIButton();
		public void LogReturnedData(object instances) { throw new NotImplementedException(); }
	}

	public class LogReturnedDataOnMapsViewController : UIViewController
	{
		public UIButton CloseButton { get; } = new UIButton();
		public void LogReturnedItems(object instances) { throw new NotImplementedException(); }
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
		public static Tuple<string, string> GetDeviceIndependentGaugePreferences() { throw new NotImplementedException(); }
	}

	public static class DefaultSettings
	{
		public static IEnumerable<Tuple<string, string>> PreferencesCombos { get { throw new NotImplementedException(); } }
	}

	public class GaugeSetPreferences
	{
		public GaugeSetPreferences(string tablet, string gauges, string[] availableGauges) { throw new NotImplementedException(); }
		public void SavePreferences() { throw new NotImplementedException(); }
	}

	public static class Gauge
	{
		public static string[] AvailableGauges() { throw new NotImplementedException(); }
	}

	public static class VehicleConfiguration
	{
		public static string[] GetGlobalLogFiles() { throw new NotImplementedException(); }
	}
}
