/*
 * The mobile app's settings screen: it builds a MonoTouch.Dialog tree from the current settings
 * for the popover's context and shows it as Root. When the interface communication type or the
 * connection mode changes, it installs a new vehicle interface and rebuilds that tree.
 * ViewDidAppear subscribes to settings-changed and preferences-imported events, and
 * ViewWillDisappear unsubscribes, so those handlers run only while the screen is visible. Import
 * and export go through a nested helper that chains alert views and presented dialogs. For import,
 * the user picks Files or Dropbox, then a file, then import options, and the options dialog's Done
 * button performs the import and calls back to rebuild the screen. For export, the helper
 * recreates the export folder and shows a dialog whose Done writes the file and uploads it when
 * Dropbox is authorized.
 */
using System;
using System.IO;
using System.Linq;

using Foundation;
using UIKit;
using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications.Dictionary;
using WelmeBex.Mobile.Applications.Utilities;
using WelmeBex.Mobile.Applications.Components;
using WelmeBex.Mobile.Applications.BluetoothLE;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications
{
 
    public class SettingsViewController : BaseDialogViewController, IShowContentsButton
    {
        /// <summary>
        /// Raised when the user asks to connect from the settings.
        /// </summary>
        public event EventHandler ConnectClicked;

        /// <summary>
        /// Raises ConnectClicked with empty arguments only when at least one handler is attached;
        /// with none attached, calling this does nothing.
        /// </summary>
        internal void OnConnectClicked()
        {
            if (ConnectClicked != null) ConnectClicked(this, EventArgs.Empty);
        }

        public override void ViewDidLoad ()
        {
            base.ViewDidLoad ();

            this.createMenu("Settings", HandleMenuButtonClicked);

            this.MainPopover.ApplyForSettingsChanges(this.navigationBarView);

            // Ecxpand the width to slighty less than the entire screen.
            this.TableView.Frame = new CoreGraphics.CGRect(
                this.TableView.Frame.X,
                this.TableView.Frame.Y,
                (this.TableView.Superview.Frame.Width * 0.95f) - this.TableView.Frame.X,
                this.TableView.Frame.Height
                );

            // The table was just widened so its right edge sits at 95% of the superview width (for
            // a 1000-point superview and an X of 20, the width becomes 950 - 20 = 930). The dialog
            // root is then built from the current settings and kept in settingsRoot, which the
            // change handlers and OnPreferencesImported overwrite when they rebuild.
            this.settingsRoot = this.MainPopover.CurrentSettings.GetSettingsDialogFor(this.MainPopover.Context);
            this.Root = this.settingsRoot;

            // Handle picking on alternate interface
            ApplicationMain.SettingsManager.Current.InterfaceCommunicationTypeChanged += this.HandleInterfaceCommunicationTypeChanged;
            // A connection mode change replaces the vehicle interface and rebuilds the dialog, the
            // same as an interface type change does.
            ApplicationMain.SettingsManager.Current.ConnectionModeChanged += this.HandleConnectionModeChanged;

            // Add singletap gesture for dismissing the keyboard when the background is tapped
            UITapGestureRecognizer bgTap = new UITapGestureRecognizer(() => {
                // EndEditing(true) makes whichever field is editing resign first responder, which
                // hides the keyboard.
                this.View.EndEditing(true);
            });
            // The tap recognizer is attached to the table's superview, so taps on the background
            // around the table also hide the keyboard.
            this.TableView.Superview.AddGestureRecognizer(bgTap);

            // Add swipe gesture to all the subviews to remove keyboard when scrolling
            UISwipeGestureRecognizer downSwipe = new UISwipeGestureRecognizer(() => {
                this.View.EndEditing(true);
            });
            UISwipeGestureRecognizer upSwipe = new UISwipeGestureRecognizer(() => {
                this.View.EndEditing(true);
            });
            // Each recognizer gets a single direction, so a vertical swipe over the table either
            // way hides the keyboard before scrolling continues.
            downSwipe.Direction = UISwipeGestureRecognizerDirection.Down;
            upSwipe.Direction = UISwipeGestureRecognizerDirection.Up;
            this.TableView.AddGestureRecognizer(downSwipe);
            this.TableView.AddGestureRecognizer(upSwipe);
        }

        private void HandleMenuButtonClicked(object sender, EventArgs e)
        {
            // The menu opens only when a RootViewController is set; otherwise the button press is
            // ignored.
            if (this.RootViewController != null)
                this.RootViewController.ShowMenu();
        }

        private void HandleInterfaceCommunicationTypeChanged(object sender, InterfaceCommunicationTypeEventArgs e)
        {
            // Ignore event if VinCheckApp
            if (this.MainPopover.ApplicationType ==  ApplicationTypes.VinCheckApp)
                return;

            // Each case creates a new vehicle interface and installs it on MainPopover. A type
            // that matches no case keeps the current interface, but the dialog is still rebuilt
            // below.
            switch (e.NewInterfaceCommunicationType)
            {
                case InterfaceCommunicationType.Bluetooth:
                    // The Bluetooth interface is created for the last stored LE peripheral ID.
                    // Unlike the other cases, no connection is started here.
                    CBVehicleInterface bluetoothInterface = new CBVehicleInterface(ApplicationMain.SettingsManager.Current.LastBluetoothLEPeripheralID);
                    this.MainPopover.CurrentVehicleInterface = bluetoothInterface;
                    break;

                case InterfaceCommunicationType.ExternalAccessory:
                    // The accessory interface connects right away only when ConnectOnStart is set.
                    ExternalAccessoryVehicleInterface eaInterface = new ExternalAccessoryVehicleInterface();
                    this.MainPopover.CurrentVehicleInterface = eaInterface;

                    // Autoconnect, if this is default
                    if (ApplicationMain.SettingsManager.Current.ConnectOnStart)
                        eaInterface.Connect();
                    break;

                case InterfaceCommunicationType.TcpIp:
                    // The TCP/IP interface is constructed with an authentication validator, and it
                    // connects only when ConnectOnStart is set.
                    var authenticationValidator = new OBDTcpIpAuthentication.OBDTcpIpAuthenticationValidator();
                    TcpIpVehicleInterface tcpIpVehicleInterface = new TcpIpVehicleInterface(authenticationValidator);
                    this.MainPopover.CurrentVehicleInterface = tcpIpVehicleInterface;

                    // Autoconnect, if this is default
                    if (ApplicationMain.SettingsManager.Current.ConnectOnStart)
                        tcpIpVehicleInterface.Connect();
                    break;

                case InterfaceCommunicationType.Vinli:
                    JaldeVelVehicleInterface vinliInterface = new JaldeVelVehicleInterface();
                    this.MainPopover.CurrentVehicleInterface = vinliInterface;

                    // This interface connects immediately whatever ConnectOnStart says.
                    vinliInterface.Connect();
                    break;
            }

            // Recreate the settings dictionary
            this.settingsRoot = this.MainPopover.CurrentSettings.GetSettingsDialogFor(this.MainPopover.Context);
            // The dialog is rebuilt after the switch so that it shows the settings for the newly
            // installed interface.
            this.Root = this.settingsRoot;
        }

        private void HandleConnectionModeChanged(object sender, ConnectionModeEventArgs e) {
            ConnectionMode newConnectionMode = e.NewConnectionMode;

            // So we don't have stale data hanging around.
            UIApplication.SharedApplication.InvokeOnMainThread(delegate {
                // The connection state is reset to Disconnected and broadcast on the main thread,
                // so screens that listen for it stop showing the previous mode's connection.
                ApplicationMain.CurrentOBDConnectionDescription = "Connection mode changed";
                ApplicationMain.CurrentOBDConnectionState = OBDConnectionStates.Disconnected;
                ApplicationMain.CurrentOBDConnectionStateLastChanged = DateTime.Now;
                BVNavigationController.BroadcastOBDConnectionStateChangedEvent();
            });

            // The connect buttons are toggled before the new interface is looked up and installed.
            this.MainPopover.ToggleConnectButtons();

            WelmeBex.Mobile.Applications.Components.PeripheralTypeManager.OBDPeripheralTypeManager obdPeripheralManager = WelmeBex.Mobile.Applications.Components.PeripheralTypeManager.OBDPeripheralTypeManager.Instance;        
            // The peripheral type manager singleton supplies the vehicle interface for the new
            // mode, and that interface replaces the current one.
            var vehicleInterface = obdPeripheralManager.GetCurrentVehicleInterfaceForConnectionMode(newConnectionMode);
            this.MainPopover.CurrentVehicleInterface = vehicleInterface;

            this.settingsRoot = this.MainPopover.CurrentSettings.GetSettingsDialogFor(this.MainPopover.Context);
            this.Root = this.settingsRoot;
        }

        public override void ViewDidAppear(bool animated)
        {
            base.ViewDidAppear(animated);

            // Each handler is removed before it is added, so repeated appearances leave one
            // subscription rather than stacking duplicates. Removing a handler that is not
            // attached does nothing.
            this.MainPopover.CurrentSettings.SettingsHaveChanged -= this.MainPopover.HandlePreferencesChanged;
            this.MainPopover.CurrentSettings.SettingsHaveChanged += this.MainPopover.HandlePreferencesChanged;

            this.MainPopover.CurrentSettings.PreferencesImported -= this.OnPreferencesImported;
            this.MainPopover.CurrentSettings.PreferencesImported += this.OnPreferencesImported;

            // Only elements directly in Root's sections are visited. For the three entry element
            // types, Return resigns the field, hiding the keyboard, and returns false so no
            // further return handling runs. Elements of other types are left as they are.
            foreach (var s in this.Root.Sections) {
                foreach(var element in s.Elements) {
                    if (element is StyledEntryElement)
                        ((StyledEntryElement)element).ShouldReturn = (v) => { v.ResignFirstResponder(); return false; };
                    else if (element is TimeEntryElement)
                        ((TimeEntryElement)element).ShouldReturn = (v) => { v.ResignFirstResponder(); return false; };
                    else if (element is TimeSpanDialogElement)
                        ((TimeSpanDialogElement)element).ShouldReturn = (v) => { v.ResignFirstResponder(); return false; };
                }
            }            
        }

        /// <summary>
        /// This mirrors ViewDidAppear, so settings changes and imports are not handled here while
        /// the screen is off view.
        /// </summary>
        public override void ViewWillDisappear(bool animated)
        {
            base.ViewWillDisappear(animated);

            this.MainPopover.CurrentSettings.SettingsHaveChanged -= this.MainPopover.HandlePreferencesChanged;
            this.MainPopover.CurrentSettings.PreferencesImported -= this.OnPreferencesImported;
        }

        /// <summary>
        /// The body is empty and base.DidRotate is not called, so rotation triggers nothing from
        /// this controller.
        /// </summary>
        public override void DidRotate(UIInterfaceOrientation fromInterfaceOrientation)
        {
        }


		/// <summary>
		/// Every alert view and dialog in the import and export flows is presented on
		/// viewController. onPreferencesImported is invoked only after ImportSiteSettingsFrom
		/// succeeds.
		/// </summary>
		private class SettingsImportExportHelper {
		
			private enum FileLocation {
				FileSystem,
				Dropbox
			}

			private readonly UIViewController viewController;
			private readonly Action onPreferencesImported;

			internal SettingsImportExportHelper(UIViewController viewController, Action onPreferencesImported) {
				this.viewController = viewController;
				this.onPreferencesImported = onPreferencesImported;
			}

			internal void Import() {

				// Create the import FS folder; it keeps the files the user put there
				string resourcesPath = ApplicationMain.SettingsManager.Current.CurrentSettingsImportFolder;
				// The local import folder is created when it is missing, so the later file listing
				// does not fail on an absent directory.
				if (!Directory.Exists(resourcesPath))
					Directory.CreateDirectory(resourcesPath);

				// Ensure that the OBDTool folder exists if dropbox is enabled
				ApplicationMain.MobileCloudManager.OneTimeSetup();
                // OneTimeSetup runs before the IsAuthorized check. The Dropbox import folder is
                // created only when an account is authorized.
                if (ApplicationMain.MobileCloudManager.IsAuthorized)
                    ApplicationMain.MobileCloudManager.CreateFolder(ApplicationMain.SettingsManager.Current.CurrentSettingsDropboxImportFolder);

                // Setup import (FS or Dropbox)
                this.displayImportFileSystemChooser();
			}

			private void displayImportFileSystemChooser() {

                UIAlertView alertView = new UIAlertView()
                {
                    Title = "Settings",
                    AlertViewStyle = UIAlertViewStyle.Default
                };
                
                // The Dropbox option is offered only when the cloud manager is authorized;
                // otherwise the choices are Files and Cancel.
                var options = ApplicationMain.MobileCloudManager.IsAuthorized ? new [] { "Files", "Dropbox", "Cancel"} : new [] { "Files", "Cancel" };                

                foreach (string option in options)
                    alertView.AddButton(option);

                alertView.Clicked += (sc, ev) => {

                    // Buttons are matched by title rather than index because the two option arrays
                    // differ in length. Cancel matches neither title and does nothing.
                    if (((UIAlertView)sc).ButtonTitle(ev.ButtonIndex) == "Files")
                        this.displayImportOptions();
                    
                    else if (((UIAlertView)sc).ButtonTitle(ev.ButtonIndex) == "Dropbox") 
                        this.displayImportDropboxFileChooser();
                    
                    // else ignore cancel
                };

                alertView.Show();
            }

			private void displayImportDropboxFileChooser() {

                // The chooser lists only the settings files (.json, .zip) in the import folder.
                // Cancelling returns to the Files/Dropbox choice.
                UIViewController filePickerViewController = 
                    ApplicationMain.MobileCloudManager.CreateCloudFileChooser(ApplicationMain.SettingsManager.Current.CurrentSettingsDropboxImportFolder, SettingsFileExtensions, (fileName) => {
                
                // A null or empty file name from the chooser is ignored. Otherwise the file is
                // downloaded, and the callback receives its local path.
                if (!string.IsNullOrEmpty(fileName))
                    ApplicationMain.MobileCloudManager.DownloadFile((DropboxPath)fileName, (fileToImport) => {
                        
                        // A null path from the download ends the flow silently.
                        if (fileToImport == null)
                            return;

                        try {
                            // The options returned are not kept. Any exception thrown for this
                            // file stops the flow and is shown as a message instead of the options
                            // dialog.
                            ApplicationMain.SettingsManager.Current.GetSettingsImportOptionsFor(fileToImport);
                            this.displayAdditionalImportOptions(fileToImport);
                        }
                        catch (Exception ex) {
                            this.showMessage("Settings", ex.GetBaseException().Message);
                        }
                    });

            }, (cancel) => {
                // Cancelling the cloud chooser reopens the first choice between Files and Dropbox.
                this.displayImportFileSystemChooser();
            });

                this.viewController.PresentViewController(filePickerViewController, true, null);
            }

			private void displayImportOptions() {

				UIAlertView alertView = new UIAlertView();
				alertView.Title = "Settings";

				const string fileSystemFolder = "Files folder";
				const string dropboxFolder = "Dropbox folder";

				foreach (string option in new [] { dropboxFolder, fileSystemFolder, "Cancel" })
					alertView.AddButton(option);

				alertView.Clicked += (sc, ev) => {
				
					if (((UIAlertView)sc).ButtonTitle(ev.ButtonIndex) == fileSystemFolder) {
						// A folder with no .json or .zip file gets a message and no further steps.
						if (settingsFilesIn(ApplicationMain.SettingsManager.Current.CurrentSettingsImportFolder).Length == 0) {
                            this.showMessage("Settings", "No files in Files folder");
							return;
						}

						try {
							// Exceptions from the confirmation step are shown as a message rather
							// than leaving the alert handler.
							this.doSettingsImport();
						}
						catch (Exception ex) {
                            this.showMessage("Settings", ex.GetBaseException().Message);
						}
					}
					else if (((UIAlertView)sc).ButtonTitle(ev.ButtonIndex) == dropboxFolder) {
						// The Dropbox folder is checked for settings files before its chooser
						// opens. An empty folder gets a message instead of an empty list.
						if (ApplicationMain.MobileCloudManager.GetFiles(ApplicationMain.SettingsManager.Current.CurrentSettingsDropboxImportFolder, SettingsFileExtensions).Length == 0) {
                            this.showMessage("Settings", "No files in Dropbox folder");
							return;
						}

						try {
							this.displayImportDropboxFileChooser();
						}
						catch (Exception ex) {
                            this.showMessage("Settings", ex.GetBaseException().Message);
						}
					}

					// else ignore cancel
				};

				alertView.Show();
			}

            /// <summary>
            /// The options of the import; Done imports the file with them.
            /// </summary>
            private void displayAdditionalImportOptions(string file) {
                // The helper edits CurrentSettingsImportOptions in place through its toggles, so
                // by the time Done is pressed that object holds the user's choices.
                var optionsHelper = new AdditionalImportOptionsHelper(ApplicationMain.SettingsManager.Current.CurrentSettingsImportOptions);
                UIViewController viewController = this.createDialogController(optionsHelper.RootSection, () => {
					try {
						// The import runs as the completion of dismissing the options dialog, not
						// when the dialog is shown. The callback runs only if the import does not
						// throw.
						ApplicationMain.SettingsManager.Current.ImportSiteSettingsFrom(file);
                        this.onPreferencesImported();
					}
					catch (Exception ex) {
                        this.showMessage("Settings", ex.GetBaseException().Message);
					}
                });

                this.viewController.PresentViewController(viewController, true, null);
            }

			/// <summary>
			/// The extensions are held as one space-separated string and are split wherever they
			/// are used.
			/// </summary>
			private const string SettingsFileExtensions = ".json .zip";

			private static string[] settingsFilesIn(string folder) {
				// A file is kept only when its extension exactly matches an entry. For example,
				// "a.json" gives ".json" and matches, while "a.JSON", "b.txt" and a name with no
				// extension (which gives "") do not, because string comparison here is
				// case-sensitive.
				return Directory.GetFiles(folder).Where(f => SettingsFileExtensions.Split(' ').Contains(Path.GetExtension(f))).ToArray();
			}

			private void doSettingsImport() {
				// Callers check first that the folder has at least one settings file. Only the
				// first file returned is imported, and the others stay in the folder.
				var files = settingsFilesIn(ApplicationMain.SettingsManager.Current.CurrentSettingsImportFolder);

				// Take the first settings file
				string file = files[0];

				UIAlertView alertView = new UIAlertView();

				// Show import options
				alertView.Title = "Settings";
				alertView.Message = "Import settings";
				alertView.AddButton("OK");
				alertView.AddButton("Cancel");
				alertView.Clicked += (sc, ev) => {

					// Any button other than OK ends the flow without importing.
					if (((UIAlertView)sc).ButtonTitle(ev.ButtonIndex) != "OK") {
                        return;
                    }

					try {
						// The options returned are not kept. Exceptions thrown for this file are
						// caught below and shown instead of the options dialog.
						ApplicationMain.SettingsManager.Current.GetSettingsImportOptionsFor(file);
						this.displayAdditionalImportOptions(file);
					}
					catch (Exception ex) {
                        this.showMessage("Settings", ex.GetBaseException().Message);
					}

				};

				alertView.Show();
			}

			internal void Export() {

				// Delete the export FS folder
				if (Directory.Exists(ApplicationMain.SettingsManager.Current.CurrentSettingsExportFolder)) {
					try {
						// The old export folder is deleted recursively, and any failure to delete
						// it is ignored. The folder is then created only if it is still missing.
						Directory.Delete(ApplicationMain.SettingsManager.Current.CurrentSettingsExportFolder, true);
					}
					catch {}
				}

				// Recreate the folder
				string exportPath = ApplicationMain.SettingsManager.Current.CurrentSettingsExportFolder;
				if (!Directory.Exists(exportPath))
					Directory.CreateDirectory(exportPath);

				// Ensure that the OBDTool folder exists if dropbox is enabled
                ApplicationMain.MobileCloudManager.OneTimeSetup();
                // The Dropbox export folder is created only when an account is authorized, after
                // OneTimeSetup has run.
                if (ApplicationMain.MobileCloudManager.IsAuthorized)
                    ApplicationMain.MobileCloudManager.CreateFolder(ApplicationMain.SettingsManager.Current.CurrentSettingsDropboxExportFolder);

                // Setup export (FS or Dropbox)
                this.displayExportOptions();
			}

			private void displayExportOptions() {

                var itemTableHelper = new SettingsItemTableHelper();
                // Done passes SettingsManager.Settings.All to doExport.
                var viewController = this.createDialogController(itemTableHelper.RootSection, () => this.doExport(SettingsManager.Settings.All));

                this.viewController.PresentViewController(viewController, true, null);
            }

            private void doExport(SettingsManager.Settings itemsToExport) {

                try {
                    // Export settings
                    var filename = ApplicationMain.SettingsManager.Current.ExportSiteSettingsTo(ApplicationMain.SettingsManager.Current.CurrentSettingsExportFolder, itemsToExport);
                    // The read and write dates are set to the same instant, the moment of export.
                    ApplicationMain.SettingsManager.Current.CurrentSettingsReadDate = DateTime.Now;
                    ApplicationMain.SettingsManager.Current.CurrentSettingsWriteDate = ApplicationMain.SettingsManager.Current.CurrentSettingsReadDate;

                    // See if we should export to Dropbox
                    if (ApplicationMain.MobileCloudManager.IsAuthorized)
                        ApplicationMain.MobileCloudManager.UploadFile(filename, ApplicationMain.SettingsManager.Current.CurrentSettingsDropboxExportFolder);
                    // When authorized, the upload has already been called by this point. The
                    // message names only the local file's name.
                    this.showMessage("Settings", "Exported " + Path.GetFileName(filename));
                }
                catch (Exception ex) {
                    this.showMessage("Settings", ex.GetBaseException().Message); 
                }
            }

            /// <summary>
            /// done is optional. With null, Done only dismisses the dialog.
            /// </summary>
            private UIViewController createDialogController(RootElement root, Action done = null) {
                var dialogViewController = new DialogViewController(root);
                // Done dismisses whatever the owning controller presented, which is the navigation
                // wrapper returned below, then does what the dialog is for.
                dialogViewController.NavigationItem.RightBarButtonItem = new UIBarButtonItem(UIBarButtonSystemItem.Done, (s, e) => {
                    // The owning controller dismisses whatever it presented, which is the
                    // navigation wrapper returned below. Done then runs as the dismissal's
                    // completion.
                    this.viewController.DismissViewController(true, done);
                });

                // The dialog is wrapped in a navigation controller so its navigation item, and
                // with it the Done button, is displayed.
                return new UINavigationController(dialogViewController);
            }

            private void showMessage(string title, string message) {
                // The alert is built and shown on the main thread, so this can be called from
                // download and import callbacks as well as from UI handlers.
                UIApplication.SharedApplication.InvokeOnMainThread(delegate {
                    UIAlertView alertView = new UIAlertView();
                    alertView.Title = title;
                    alertView.Message = message;
                    alertView.AddButton("OK");
                    alertView.Show();
                });
            }

			private class SettingsItemTableHelper {

				internal readonly RootElement RootSection = new RootElement("Settings");
				private readonly Section Section = new Section();

				private readonly StyledStringElement VmusStyled = new StyledStringElement("Mph");
				private readonly StyledStringElement RpmsStyled = new StyledStringElement("Rpm");
				private readonly StyledStringElement TempsStyled = new StyledStringElement("Temp");
				private readonly StyledStringElement FuelsStyled = new StyledStringElement("Fuel");
				private readonly StyledStringElement LoadsStyled = new StyledStringElement("Load");

				public SettingsItemTableHelper() {
					this.create();
				}

				private void create() {

					// Each row's image is looked up under the same name as its caption.
					this.VmusStyled.Image = Utility.GetImage("Mph");
                    this.RpmsStyled.Image = Utility.GetImage("Rpm");
                    this.TempsStyled.Image = Utility.GetImage("Temp");
                    this.FuelsStyled.Image = Utility.GetImage("Fuel");
                    this.LoadsStyled.Image = Utility.GetImage("Load");

					// Now add elements to the section
					this.Section.Add(this.VmusStyled);
					this.Section.Add(this.RpmsStyled);
					this.Section.Add(this.TempsStyled);
					this.Section.Add(this.FuelsStyled);
					this.Section.Add(this.LoadsStyled);

					// Remove the old sections
					int boolSections = 1;
					boolSections += 5;
					// With boolSections at 6, a fresh RootElement has Count 0, so the bound is 0 -
					// 6 = -6 and nothing is removed. The new section is then inserted at index 0.
					for (int i = 0; i < this.RootSection.Count - boolSections; i++)
						this.RootSection.RemoveAt (0);

					// Add the premade sections
					this.RootSection.Insert (0, this.Section);
				}

				private class SingleSettingBooleanElement : StyledBooleanElement {

					public SettingsManager.Settings Setting { get; private set; }
				}
			}

			private class FilePathAndLocation {
				private string path;
				private FileLocation location;

				internal string Path { set { path = value; } }
                
				internal FileLocation Location { set { location = value; } }
			}
        
			private class AdditionalImportOptionsHelper {

				internal readonly RootElement RootSection = new RootElement("Settings");
				private readonly Section Section = new Section();

				private readonly AdditionalSettingBooleanElement KeepExistingVehicle = new AdditionalSettingBooleanElement { Caption = "Keep existing vehicles" };
				private readonly AdditionalSettingBooleanElement KeepExistingPreferences = new AdditionalSettingBooleanElement { Caption = "Keep existing preferences" };
				private readonly AdditionalSettingBooleanElement ReplacePreferences = new AdditionalSettingBooleanElement { Caption = "Replace preferences" };
				private readonly AdditionalSettingBooleanElement KeepExistingModules = new AdditionalSettingBooleanElement { Caption = "Keep existing modules" };

				private readonly SettingsImportOptions importOptions;

				public AdditionalImportOptionsHelper(SettingsImportOptions importOptions) {
					this.importOptions = importOptions;
					this.create();
                    // The Keep toggles show the inverse of the matching Replace flags in the
                    // import options.
                    this.KeepExistingVehicle.SetOptionValue(!importOptions.ReplaceExistingVehicles);
                    this.KeepExistingPreferences.SetOptionValue(!importOptions.ReplaceExistingPreferences);
                    // The overwrite flag is reset to false every time this helper is built, so the
                    // Replace preferences toggle always starts off.
                    AppPreferences.OverwriteExistingSettings = false;
                    this.ReplacePreferences.SetOptionValue(AppPreferences.OverwriteExistingSettings);
                    this.KeepExistingModules.SetOptionValue(!importOptions.ReplaceExistingModules);
                }

                private void create() {
                    this.Section.Add(this.KeepExistingVehicle);
                    this.Section.Add(this.KeepExistingPreferences);
                    this.Section.Add(this.ReplacePreferences);
                    this.Section.Add(this.KeepExistingModules);
                    this.KeepExistingVehicle.ValueChanged += (s, e) => this.onKeepExistingVehicleChanged(this.KeepExistingVehicle.Value);
                    this.KeepExistingPreferences.ValueChanged += (s, e) => this.onKeepExistingPreferencesChanged(this.KeepExistingPreferences.Value);
                    this.ReplacePreferences.ValueChanged += (s, e) => this.onReplacePreferencesChanged(this.ReplacePreferences.Value);
                    this.KeepExistingModules.ValueChanged += (s, e) => this.onKeepExistingModulesChanged(this.KeepExistingModules.Value);

                    // The Replace preferences row starts hidden, and
                    // onKeepExistingPreferencesChanged shows it only while preferences are not
                    // kept.
                    this.ReplacePreferences.Hidden = true;

					// Remove the old sections
					for (int i = 0; i < this.RootSection.Count; i++)
						this.RootSection.RemoveAt (0);

					// Add the premade section
					this.RootSection.Insert (0, this.Section);
                }

                /// <summary>
                /// Example: turning Keep off (b = false) sets ReplaceExistingPreferences to true,
                /// clears the overwrite flag and shows the Replace row. Turning Keep on sets
                /// ReplaceExistingPreferences to false, sets the Replace row to false and hides it.
                /// </summary>
                private void onKeepExistingPreferencesChanged(bool b) {
                    this.importOptions.ReplaceExistingPreferences = !b;
                    AppPreferences.OverwriteExistingSettings = false;

                    if (b)
                        this.ReplacePreferences.SetOptionValue(AppPreferences.OverwriteExistingSettings);

                    this.ReplacePreferences.Hidden = b;
                }

                /// <summary>
                /// The toggle means keep, so the stored replace flag is its negation.
                /// </summary>
                private void onKeepExistingVehicleChanged(bool b) {
                    this.importOptions.ReplaceExistingVehicles = !b;
                }

                private void onReplacePreferencesChanged(bool b) {
                    // This writes straight to the global AppPreferences flag, not to
                    // importOptions.
                    AppPreferences.OverwriteExistingSettings = b;
                }

                /// <summary>
                /// The toggle means keep, so the stored replace flag is its negation.
                /// </summary>
                private void onKeepExistingModulesChanged(bool b) {
                    this.importOptions.ReplaceExistingModules = !b;
                }

                /// <summary>
                /// The parameterless SetOptionValue sets the element from the global overwrite
                /// flag.
                /// </summary>
                private class AdditionalSettingBooleanElement : StyledBooleanElement {

                    public void SetOptionValue() {
                        this.SetOptionValue(AppPreferences.OverwriteExistingSettings);
                    }
                }
            }
        }

		/// <summary>
		/// Import settings from the Files folder or Dropbox; the settings shown are rebuilt after.
		/// </summary>
		internal void ImportSettings() {
			// The root on screen now is captured before importing. After an import,
			// OnPreferencesImported assigns a new Root, and the captured root is cleared and given
			// the new root's sections.
			var shown = this.Root;
			new SettingsImportExportHelper(this, () => {
				this.OnPreferencesImported();
				shown.Clear();
				shown.Add(this.Root.Sections.ToList());
			}).Import();
		}

		/// <summary>
		/// Export the settings to the Files folder, and to Dropbox when it is linked.
		/// </summary>
		internal void ExportSettings() {
			// A new helper is created for each export, so no dialog state is carried over between
			// exports.
			new SettingsImportExportHelper(this, this.OnPreferencesImported).Export();
		}

		public void AddContentsButton(UIBarButtonItem button) {
			// Any existing right bar items are replaced by this single button.
			NavigationItem.RightBarButtonItems = new UIBarButtonItem[1] { button };
		}

		public void RemoveContentsButton() {
			// Setting the items to null removes every right bar button, including one added by
			// AddContentsButton.
			NavigationItem.RightBarButtonItems = null;
		}

        /// <summary>
        /// Both change handlers and the import callbacks rebuild through this same pattern: a new
        /// dialog from the current settings, stored in settingsRoot and made Root.
        /// </summary>
        private void OnPreferencesImported() {
            // Reload this UI
            var currentSettings = this.MainPopover.CurrentSettings;
            this.settingsRoot = currentSettings.GetSettingsDialogFor(this.MainPopover.Context);
            this.Root = this.settingsRoot;

            // Ensure that the Data Import Families are valid
            ApplicationMain.ObdDataManager.DataImportFamily = ApplicationMain.SettingsManager.Import_VehicleDataItems.Value;
            // The data manager's import family is first taken from the vehicle data items setting
            // and then written back to the graphable items setting, so both hold the same family
            // afterwards.
            ApplicationMain.SettingsManager.Import_GraphableDataItems.Value = ApplicationMain.ObdDataManager.DataImportFamily;
        }
    }
}
