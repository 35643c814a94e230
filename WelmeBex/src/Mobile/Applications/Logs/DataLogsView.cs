/*
 * Shows the Logs screen as a list of sections. First come one recording root per target VIN, then
 * the recorded CSV data logs under a Save Readings header, then, outside the tab bar, a link to
 * the other log tabs. The view loaded most recently holds the only active-vehicle subscription.
 * Each vehicle configuration change rebuilds the root of that vehicle's VIN. Tapping a log
 * presents a full-screen detail view for sharing it or opening it in maps, the CSV mapping view or
 * an overlay. The share list saves each preset gauge preference combination in turn and then saves
 * the current one again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CoreGraphics;
using Foundation;
using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.OBD2;
using WelmeBex.Utilities;
using WelmeBex.Utilities.FileManagement;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.VehicleManagement;
using UIKit;

namespace WelmeBex.Mobile.Applications.Logs
{
	public partial class DataLogsView : DeletableDialogViewController
	{
		public override void ViewDidLoad ()
		{
			base.ViewDidLoad ();
			
			// Sections are added in display order: the vehicle roots, then recorded logs, then the
			// optional link.
			var sections = new List<Section> ();
			
			// One root element is built for each target vehicle VIN; an empty VIN list gives no
			// roots.
			roots = new RootElement[CSVLogging.targetVehicleVINs.Length];
			// Only the view loaded last is on the screen: the one loaded before (or this one, when it
			// reloads) stops listening first.
			if (loaded != null) instance.ActiveVehicleChanged -= loaded.activeVehicleChanged;
			loaded = this;
			instance.ActiveVehicleChanged += activeVehicleChanged;
			// Each root starts as a placeholder; createRoot fills it in once that vehicle's
			// configuration is known.
			for (var i = 0; i < roots.Length; i++)
			{
				var r = new RootElement(@"Data Logging") { Caption = @"Select a Data Log" };
				sections.Add(new Section { r });
				roots[i] = r;
			}
			// An active vehicle that was already set raises no change event, so the handler runs
			// once here by hand.
			if (instance.ActiveVehicle != null) activeVehicleChanged(this, null);
			
			
			var files = CSVLogging.GetRecordedDataLogs();
			
			var sec = new Section(Strings.RecordedDataLogs);
			sec.Add(new DataLogHeaderElement());
			// The section is kept in a field so it can still be reached after loading.
			recordedLogs = sec;
			
			foreach (var f in files)
			{
				DataLogElement el = new DataLogElement(f);
				sec.Add(el);
			}
			
			sections.Add(sec);
			// The Logs tabs (message log, trip meters, graphing), unless this is one of them.
			if (!(ParentViewController is UITabBarController))
				sections.Add(new Section { new StyledStringElement("Messages, Trip Meters and Graphing", () => NavigationHelper.ShowViewController(new Controllers.LogsViewController())) });
			
			Root = new RootElement (Strings.Logs_Title){sections};
			
			if (Theme.ViewDecorator != null)
			{
				Theme.ViewDecorator.Decorate(this);
				
				if (Theme.ViewDecorator.CustomSeparatorColorEnabled)
				{
					// Dark themes get a grey separator of (87, 87, 87); light themes get light
					// grey. This applies only when the decorator asks for custom separators.
					TableView.SeparatorColor = Theme.CurrentThemeIsDark ? UIColor.FromRGB(87, 87, 87) : UIColor.LightGray;
				}
			}
		}
		
		
		public override void ViewDidAppear(bool animated)
		{
			base.ViewDidAppear(animated);
			
			// Listeners are told every time the view appears, not only on its first load.
			DataLogsViewActivated(this, EventArgs.Empty);
		}
		
		/// <summary>
		/// The root of the vehicle that changed is regenerated; a vehicle without a root has none.
		/// </summary>
		private void createRoot(Vehicle vehicle)
		{
			// A VIN that is not a target gives -1 and is skipped. So is an index past the roots
			// built at load time, for example when a target VIN was added after ViewDidLoad.
			var index = Array.IndexOf(CSVLogging.targetVehicleVINs, vehicle.VIN);
			if (index < 0 || index >= roots.Length) return;
			var recordingController = new BeginRecordingController(vehicle);
			recordingController.GenerateRoot(roots[index]);
			// A change in units rebuilds the same root on the main thread, because the event may
			// be raised from another thread.
			recordingController.UnitsOfMeasureChanged += (sender, e) => InvokeOnMainThread(new Action(() => createRoot(vehicle)));
		}
		
		
		private void activeVehicleChanged(object sender, VehicleEventArgs e)
		{
			// createRoot is registered with the newly active vehicle, so that vehicle's root is
			// regenerated whenever its configuration changes.
			instance.ActiveVehicle.RegisterVehicleConfigurationChanged(createRoot);
		}
		
		private void connectionStateChanged(object sender,ConnectionStateEventArgs e)
		{
			// Only a change to Disconnected re-raises the activation event; other connection
			// states are ignored.
			if (e.CurrentStatus == ConnectionStatus.Disconnected)
			{
				DataLogsViewActivated(this, EventArgs.Empty);
			}
		}
		
		
		
		
		/// <summary>
		/// Header row of the recorded logs. Tapping it saves readings, and deleting it deletes
		/// every log listed under it.
		/// </summary>
		private class DataLogHeaderElement : CellStyledStringElement, IDeletable
		{
			public DataLogHeaderElement() : base("Save Readings")
			{
				Tapped += saveReadings;
				// Deleting the header deletes every log listed under it.
				DeleteFiles = () => { foreach (var log in ((Section)Parent).Elements.OfType<DataLogElement>().ToList()) log.DeleteFiles(); };
			}
			
			private void saveReadings()
			{
				// The save-readings UI receives the delete-all action set in the constructor.
				var su = new SaveReadingsUI(base.DeleteFiles);
				su.Execute(this);
			}
		}
		
		
		private class DataLogElement : CellStyledStringElement, IDeletable
		{
			public DataLogElement(CSVLogFile csvLogFile)
			{
				CSVLogFile = csvLogFile;
				Caption = csvLogFile.FileName;
				// The {1:g} format shows the file's last write time as a short date and time.
				Details = string.Format("Data log {0}, recorded {1:g}", csvLogFile.FileName, File.GetLastWriteTime(csvLogFile.FilePath));
				Tapped += HandleTapped;
				// Deleting removes the log's file and its row, unless the Maps page removed them first.
				DeleteFiles = () => { File.Delete(csvLogFile.FilePath); (Parent as Section)?.Remove(this); };
			}
			
			public CSVLogFile CSVLogFile { get; private set; }
			
			public string Details { get; private set; }
			
			private void HandleTapped()
			{
				
				var controller = new DataLogsDetailView(CSVLogFile, Details);
				// Deleting from the detail view runs this row's delete, which removes the file and
				// the row, and then closes the detail view.
				controller.DeleteFiles = () => { this.DeleteFiles(); controller.DismissViewController(true, null); };
				
				var nav = new UINavigationController { ModalPresentationStyle = UIModalPresentationStyle.FullScreen, ModalTransitionStyle = UIModalTransitionStyle.CoverVertical };
				
				if (Theme.CurrentThemeIsDark)
					nav.NavigationBar.Theme();
				
				nav.NavigationBar.TintColor = UIColor.FromRGB(0, 122, 255);
				
				nav.PushViewController(controller, false);
				
				// The row is not a controller itself, so the visible controller under the key
				// window's root presents the navigation.
				var dvc = Util.GetVisibleViewController(UIApplication.SharedApplication.KeyWindow.RootViewController);
				
				dvc.PresentViewController(nav, true, null);
			}
		}
		private partial class DataLogsDetailView : BaseDialogViewController
		{
			/// <summary>
			/// Detail screen of one log. Its single section of buttons shares the CSV or opens it
			/// in a maps, CSV mapping or overlay view.
			/// </summary>
			public override void ViewDidLoad()
			{
				base.ViewDidLoad();
				
				this.createRoot();
				this.Title = @"Data Log";
				var image = UIImage.FromBundle(ImageFiles.BackImage);
				var leftButton = new UIButton_WithHitArea(new CGRect(new CGPoint(0, 0), image.Size));
				leftButton.SetImage(image, UIControlState.Normal);
				leftButton.TouchUpInside += (sender, e) =>
				{
					// As the first screen of its navigation it closes instead.
					if (this.NavigationController.PopViewController(true) == null) this.DismissViewController(true, null);
				};
				
				
				this.NavigationItem.SetLeftBarButtonItem(new UIBarButtonItem(leftButton), false);
				
				
				if (Theme.ViewDecorator != null)
				{
					Theme.ViewDecorator.Decorate(this);
				}
			}
			
			public override void ViewWillAppear(bool animated)
			{
				base.ViewWillAppear(animated);
				
				// The return button is placed both before and after the view appears, so it is
				// right once layout has settled.
				this.PositionReturnButton();
				
				this.SetToolbarItems(this.Toolbar.Items, animated);
			}
			
			public override void ViewDidAppear(bool animated)
			{
				base.ViewDidAppear(animated);
				
				
				this.Toolbar.Hidden = false;
				
				this.PositionReturnButton();
			}
			
			public override void ViewDidDisappear(bool animated)
			{
				base.ViewDidDisappear(animated);
				
				// The toolbar is shown only while this screen is visible and hidden again when it
				// disappears.
				this.Toolbar.Hidden = true;
			}
			
			
			
			private void createRoot()
			{
				// The overlay view is handed every logged instance of the file and is presented
				// full screen inside its own navigation controller.
				var bs = new BarButtonStyle_Flat((controller) =>
				                                 {
				                                 	LoggingOnMapsView iview;
				                                 	iview = new LoggingOnMapsView();
				                                 	iview.LogReturnedData(CSVLogFile.LoggedInstances());
				                                 	iview.CloseButton.SetBackgroundImage(UIImage.FromFile("ThumbsUp_Up@2x.png").ToSize(24), UIControlState.Normal);
				                                 	var navController = new UINavigationController_MapsMagic(iview) { ModalTransitionStyle = UIModalTransitionStyle.CoverVertical, ModalPresentationStyle = UIModalPresentationStyle.FullScreen };
				                                 	PresentViewController(navController, true, null);
				                                 });
				// Works like the overlay button, but the maps overlay controller receives the
				// logged items instead.
				var bsm = new BarButtonStyle_Flat((controller) =>
				                                 {
				                                 	LogReturnedDataOnMapsViewController iview;
				                                 	iview = new LogReturnedDataOnMapsViewController();
				                                 	iview.LogReturnedItems(CSVLogFile.LoggedInstances());
				                                 	iview.CloseButton.SetBackgroundImage(UIImage.FromFile("ThumbsUp_Up@2x.png").ToSize(24), UIControlState.Normal);
				                                 	var navController = new UINavigationController_MapsMagic(iview) { ModalTransitionStyle = UIModalTransitionStyle.CoverVertical, ModalPresentationStyle = UIModalPresentationStyle.FullScreen };
				                                 	PresentViewController(navController, true, null);
				                                 });
				
				var logResultsSectionInternal = new Section (Strings.Share)
				{
					new StyledButtonStringElement(Strings.Share, UIImage.FromFile(ImageFiles.CSVFile), eventAction: ShareButton_TouchUpInside),
					new StyledButtonStringElement(Strings.DataLog_OpenInMaps, UIImage.FromFile(ImageFiles.Map), eventAction: OpenInMapsButton_TouchUpInside),
					new StyledButtonStringElement(Strings.DataLog_OpenInCSVMappingView, UIImage.FromFile(ImageFiles.OpenCsv), eventAction: OpenCsvButton_TouchUpInside),
					new StyledButtonStringElement(Strings.BarButtonStyle_Flat_OpenInOverlayView, UIImage.FromFile(ImageFiles.Overlay), bs.ButtonClicked),
					new StyledButtonStringElement(Strings.BarButtonStyle_Flat_OpenInMapsOverlayView, UIImage.FromFile(ImageFiles.OverlayMap), bsm.ButtonClicked),
				};

				var root = new RootElement (Strings.MainView_Logs) { logResultsSectionInternal };
				Root = root;
				
				// Element 0 is the Share row, because it is the first one added to the section.
				ShareButton = (StyledButtonStringElement)logResultsSectionInternal.Elements[0];
			}
			
			private void ShareButton_TouchUpInside(object sender, EventArgs e)
			{
				var sections = new List<Section>();
				
				var logFileEmails = new Section(Strings.Send);
				
				// The current device-independent gauge preferences are captured here so they can
				// be saved again after the preset combinations below.
				var currentPrefs = DatabaseUtility.GetDeviceIndependentGaugePreferences();
				
				// Only name and emailSubject shape a row. Tapping it presents the email sharer for
				// this log, with that subject, in a themed navigation controller.
				Action<string, string, string, string, bool> add = (name, email, screenSubject, emailSubject, currentTablet) =>
				{
					logFileEmails.Add(new StyledStringElement(name, () =>
					{
						var sharer = new ShareLogsViaEmail(CSVLogFile, Details, emailSubject);
						
						var nav = new UINavigationController_MapsMagic(sharer);
						
						if (Theme.CurrentThemeIsDark)
							nav.NavigationBar.Theme();
						
						nav.NavigationBar.TintColor = UIColor.FromRGB(0, 122, 255);
						
						PresentViewController(nav, true, null);
					})
					             {
					             	Alignment = UITextAlignment.Center,
					             	TextAlignment = UITextAlignment.Center,
					             	Accessory = UITableViewCellAccessory.DisclosureIndicator,
					             	BackgroundColor = UIColor.White,
					             	TextColor = UIColor.FromRGB(0x32, 0x6d, 0xff),
					             	Lines = 0
					             });
				};
				add(Strings.LogEmail, "Log Email", "Log Email", "Log Email", true);
				// The current preference pair gets its own row ahead of the preset combinations.
				add(Strings.LogWithGaugeListEmail(currentPrefs.Item1, currentPrefs.Item2),
				    Strings.LogWithGaugeListEmail(currentPrefs.Item1, currentPrefs.Item2),
				    Strings.LogWithGaugeListEmail(currentPrefs.Item1, currentPrefs.Item2),
				    Strings.LogWithGaugeListEmail(currentPrefs.Item1, currentPrefs.Item2),
				    true);
				
				// Each preset combination's preferences are saved before its row is added, so
				// every combination is written to storage in turn.
				foreach (var tup in DefaultSettings.PreferencesCombos)
				{
					var preferences = new GaugeSetPreferences(tup.Item1, tup.Item2, Gauge.AvailableGauges());
					preferences.SavePreferences();
					
					add(Strings.LogWithGaugeListEmail(tup.Item1, tup.Item2),
					    Strings.LogWithGaugeListEmail(tup.Item1, tup.Item2),
					    Strings.LogWithGaugeListEmail(tup.Item1, tup.Item2),
					    Strings.LogWithGaugeListEmail(tup.Item1, tup.Item2),
					    true);
				}
				
				//restore tablet format
				var prefs = new GaugeSetPreferences(currentPrefs.Item1, currentPrefs.Item2, Gauge.AvailableGauges());
				// Saving the captured pair again leaves the stored preferences as they were before
				// the loop.
				prefs.SavePreferences();
				
				var globalLogFileEmails = new Section(Strings.SettingsView_Report_Problems);
				// From here on, add puts rows into the global section; rows created earlier keep
				// their own closures.
				add = (name, email, screenSubject, emailSubject, currentTablet) =>
				{
					globalLogFileEmails.Add(new StyledStringElement(name, () =>
					{
						var sharer = new ShareLogsViaEmail(CSVLogFile, Details, emailSubject);
						
						var nav = new UINavigationController_MapsMagic(sharer);
						
						if (Theme.CurrentThemeIsDark)
							nav.NavigationBar.Theme();
						
						nav.NavigationBar.TintColor = UIColor.FromRGB(0, 122, 255);
						
						PresentViewController(nav, true, null);
					}) { Alignment = UITextAlignment.Center,
					             	TextAlignment = UITextAlignment.Center,
					             	Accessory = UITableViewCellAccessory.DisclosureIndicator,
					             	BackgroundColor = UIColor.White,
					             	TextColor = UIColor.FromRGB(0x32, 0x6d, 0xff),
					             	Lines = 0
					});
				};
				
				add(Strings.DataLog_GlobalLogEmail,
				    Strings.DataLog_GlobalLogEmail,
				    Strings.DataLog_GlobalLogEmail,
				    Strings.DataLog_GlobalLogEmail,
				    false);
				
				foreach (var tup in DefaultSettings.PreferencesCombos)
				{
					var preferences = new GaugeSetPreferences(tup.Item1, tup.Item2, Gauge.AvailableGauges());
					preferences.SavePreferences();
					add(Strings.LogWithGaugeListGlobalEmail(tup.Item1, tup.Item2),
					    Strings.LogWithGaugeListGlobalEmail(tup.Item1, tup.Item2),
					    Strings.LogWithGaugeListGlobalEmail(tup.Item1, tup.Item2),
					    Strings.LogWithGaugeListGlobalEmail(tup.Item1, tup.Item2),
					    false);
				}
				
				//restore tablet format
				prefs = new GaugeSetPreferences(currentPrefs.Item1, currentPrefs.Item2, Gauge.AvailableGauges());
				// The captured pair is saved again after the second loop for the same reason.
				prefs.SavePreferences();
				
				sections.Add(logFileEmails);
				sections.Add(globalLogFileEmails);
				
				
				var globalLogFiles = VehicleConfiguration.GetGlobalLogFiles();
				
				// The backup section appears only when global log files exist. Its callback does
				// nothing once those files are handled.
				if (globalLogFiles.Length > 0)
				{
					sections.Add(new Section(Strings.SettingsView_Backup_Log_Files) { new StyledStringElement(Strings.DirectoryView_EmailGlobalLogFilesText, () => GlobalFilesTapped((_, __) => {}, globalLogFiles))
						{
							Alignment = UITextAlignment.Center,
							TextAlignment = UITextAlignment.Center,
							Accessory = UITableViewCellAccessory.DisclosureIndicator,
							BackgroundColor = UIColor.White,
							TextColor = UIColor.FromRGB(0x32, 0x6d, 0xff),
							Lines = 0
						} });
				}
				
				// Both email sections, plus the backup section when present, are passed on with
				// this log's file path to attach.
				ShareLogsViaEmail.ShareLogs(this, sections, new[] { CSVLogFile.FilePath });
			}
			
			private void OpenInMapsButton_TouchUpInside(object sender, EventArgs e)
			{
				new OpenLogsInMaps(CSVLogFile, Details).OpenMaps(this, null);
			}
			
			private void OpenCsvButton_TouchUpInside(object sender, EventArgs e)
			{
				// Every line of the CSV is read and parsed into accelerometer readings, which the
				// mapping controller shows under the file's name.
				new OpenLogsInCSVMappingView(new UINavigationController_MapsMagic(new MapCSVLogController(AccelerometerReadings.FromCSV(File.ReadAllLines(CSVLogFile.FilePath)), CSVLogFile.FileName)))
				   .OpenCsv(this);
			}
		}
	}
}
