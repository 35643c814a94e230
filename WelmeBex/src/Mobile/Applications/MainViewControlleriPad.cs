/*
 * The iPad split view's master menu builds a fixed table of rows and wires each tap to a handler
 * that creates a screen, moves its root into a rotation-aware dialog controller, wraps that in a
 * UIRootedNavigationController and passes it to setActiveController. setActiveController stores it
 * and raises ActiveControllerChanged. Rows are looked up by fixed section and row index here and
 * in the highlight helpers, so the table built in ViewDidLoad and every Root[s][r] lookup must
 * change together. Highlighting lives in the Active setter of HighlightStyledImageStringElement.
 * The connect row and SetConnectionState share connection handling with OBD2Device.Current.State,
 * through the reconnect loop and connect.
 */
using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.Mobile.Applications.Extensions;
using WelmeBex.Mobile.Applications.Logs;
using WelmeBex.OBD2;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Logging;

using CoreAnimation;

using WelmeBex.Utilities.VehicleManagement;
using System.IO;
using CoreGraphics;
using System;
using UIKit;
using System.Resources;
using Foundation;


namespace WelmeBex.Mobile.Applications
{
	public sealed partial class MainViewControlleriPad : UISplitViewController
	{
		private partial class MasterDialogViewController : DialogViewController
		{
			/// <summary>
			/// Both constructors are kept, since the handle one is used when the native side
			/// recreates the button.
			/// </summary>
			public sealed class ConnectUIButton : UIButton
			{
				/// <summary>
				/// The attribute only silences a code analysis rule about overridable calls in
				/// constructors; it has no effect at run time.
				/// </summary>
				[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
				public ConnectUIButton(IntPtr handle) : base(handle) { }
				
				[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
				public ConnectUIButton() { }
				
				/// <summary>
				/// Green with the connected title, red with the connect title; there is no separate
				/// state for connecting.
				/// </summary>
				public void SetConnectedState(bool connected)
				{
					// For example, true shows the Connected title in RGB(56, 159, 56) and false
					// shows Connect in RGB(255, 105, 98). Only the Normal state is set, so UIKit
					// falls back to it for the other states.
					if (connected)
					{
						SetTitle(Strings.Connected, UIControlState.Normal);
						SetTitleColor(UIColor.FromRGB(56, 159, 56), UIControlState.Normal);
					}
					else
					{
						SetTitle(Strings.Connect, UIControlState.Normal);
						SetTitleColor(UIColor.FromRGB(255, 105, 98), UIControlState.Normal);
					}
				}
			}
			
			/// <summary>
			/// Image row whose icon can be swapped for a highlight circle; the menu uses it for
			/// every row except the connect row.
			/// </summary>
			private class HighlightStyledImageStringElement : StyledImageStringElement
			{
				public HighlightStyledImageStringElement(string caption, UIImage image, Action tapped, int size)
					: base(caption, image, tapped, size) { }
				
				/// <summary>
				/// Setter only: true draws a tinted circle in place of the icon, false reloads the
				/// bundle image at the override size if one is set.
				/// </summary>
				public bool Active
				{
					set
					{
						if (value)
						{
							// Activation resets the background to DefaultBackgroundColor, and
							// deactivation leaves the background as it is.
							BackgroundColor = DefaultBackgroundColor;
							// The highlight image comes from the theme's highlight colour turned
							// into an image and rendered as a circle, so it does not depend on the
							// row's icon.
							var image = Theme.HighlightColor.ToUIColor().ToImage(0.33f).RenderCircularSelf(.5f);
							ImageView.Image = image;
						}
						else
						{
							// The icon is reloaded from ImageFilePath rather than cached. When
							// OverridingImageSize is null, the bundle image keeps its own size.
							var image = UIImage.FromBundle(ImageFilePath);
							if (OverridingImageSize != null) image = image.ToSize(OverridingImageSize.Value);
							ImageView.Image = image;
						}
					}
				}
			}
			
			public class UIRootedNavigationController : UINavigationController
			{
				/// <summary>
				/// Root keeps the first controller so callers can reach it after more are pushed.
				/// </summary>
				public UIRootedNavigationController(UIViewController rootViewController)
					: base(rootViewController) { Root = rootViewController; }
				/// <summary>
				/// Set only by the constructor, so it stays the first controller no matter what is
				/// pushed later.
				/// </summary>
				public UIViewController Root { get; private set; }
			}
			
			public override void DidReceiveMemoryWarning()
			{
				base.DidReceiveMemoryWarning();
				// The warning is only logged; nothing is released here.
				Console.WriteLine(@"MasterDVC Recieved Memory warning");
			}
			
			
			public override void ViewDidLoad()
			{
				base.ViewDidLoad();
				
				View.BackgroundColor = UIColor.Black;
				// Handlers below fetch rows by fixed section and row index, so the order of these
				// sections and rows must not change.
				Root = new RootElement (Strings.DevelopmentKite_Title) {new Section {
						// The tap action is empty because the row's behaviour comes from the
						// Selected handler attached further down.
						new StyledStringElement(WelmeBex.Mobile.Applications.Constants.Strings.Connect,
						                        () => { },
						                        UIImage.FromFile(ImageFiles.Connect)) {
							// No accessory and centred text make the row look like a button rather
							// than a navigation row.
							Accessory = UITableViewCellAccessory.None,
							Alignment = UITextAlignment.Center,
							TextAlignment = UITextAlignment.Center,
							FontSize = 24,
							Lines = 0,
						}
					}
					, new Section(Strings.AppFunctionality_DC_Section)
					{
						new HighlightStyledImageStringElement(Strings.DataLogs, UIImage.FromFile(ImageFiles.Logs), () => { }, 25) { ImagePositionAdjustment = () => new UIEdgeInsets(0, 6, 0, 6), PreviewMode = true },
						new HighlightStyledImageStringElement(Strings.Quick_Log, UIImage.FromFile(ImageFiles.QuikLog), () => { }, 25) { PreviewMode = true },
						new HighlightStyledImageStringElement(Strings.Dashboard, UIImage.FromFile(ImageFiles.Dashboard), () => { }, 25),
						new HighlightStyledImageStringElement(Strings.Monitor, UIImage.FromFile(ImageFiles.Monitor), () => { }, 25),
						new HighlightStyledImageStringElement(Strings.TroubleCodes, UIImage.FromFile(ImageFiles.TroubleCodes), () => { }, 25),
						new HighlightStyledImageStringElement(Strings.VehicleInformation, UIImage.FromFile (ImageFiles.WhitePaper), () => { }, 25),
					}
					, new Section(Strings.DirectorySectionHeader)
					{
						new HighlightStyledImageStringElement("Directory View 1", UIImage.FromFile(ImageFiles.AllVehicles), () => {}, 25)
					}
					, new Section(Strings.Misc_Section)
					{
						new HighlightStyledImageStringElement(Strings.Help_Support, UIImage.FromBundle(ImageFiles.Help), () => { }, 25),
						new HighlightStyledImageStringElement(Strings.Configuration, UIImage.FromBundle(ImageFiles.Configuration), () => { }, 25),
					}};

				// Turns off the default decoration of every decoratable row, so the highlight
				// circle is the only visual marker of the active row.
				foreach (var sec in Root)
				{
					if (sec is Section)
					{
						foreach (var el in sec)
						{
							// Rows that do not implement ICustomDecoratable keep whatever
							// decoration they already have.
							ICustomDecoratable d = el as ICustomDecoratable;
							if (d != null) d.Decoration = Decoration.None;
						}
						// A 20 point clear footer gives each section the same spacing.
						sec.FooterView = new UIView(new CGRect(0, 0, 1, 20)) { BackgroundColor = UIColor.Clear };
					}
				}
				// Section 1 row 0 is the data logs entry; the index casts below depend on this
				// layout.
				var logsElement = (HighlightStyledImageStringElement)Root[1][0];
				// The empty tap actions given to the rows at construction are never used; each
				// screen is opened from these Clicked handlers.
				logsElement.Clicked += (sender, e) => 
				{
					var dvc = new DataLogsView();
					
					// The button is told it is connecting only when the state is Connecting;
					// Connected and Disconnected both pass false.
					dvc.NavigationItem.LeftBarButtonItem = new UIBarButtonItem { CustomView = new ConnectDisconnectUIButton(instance.ConnectionState == ConnectionStatus.Connecting) };
					
					// The two flexible spaces on either side centre the communication type button
					// in the toolbar.
					dvc.Toolbar.SetItems(new[] { 
						new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace), 
						new UIBarButtonItem(new InterfaceCommunicationTypeChooser(instance).UIControl) { CustomView = new ConnectDisconnectSystemHardwareButton() }, 
						new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace) }, false);
					
					// dvc itself is never shown; only its Root is reused. The controller that is
					// shown gets its own contents button inside the queued block.
					dvc.AddShowContentsButton(this);
					
					// The swap is queued on the main thread so it runs after the current selection
					// handling finishes.
					BeginInvokeOnMainThread(() =>
					                        {
					                        	// A searchable screen gets the subclass with a Done
					                        	// button and a toolbar; otherwise the plain
					                        	// rotation-aware controller is used.
					                        	var activeController = dvc.Searchable ? new TableViewUtilities.SearchableWithDoneRotationAwareDialogViewController() :
					                        		new TableViewUtilities.RotationAwareDialogViewController();
					                        	// The logs root is nested inside a new root; the
					                        	// other entries reuse their view's root as is.
					                        	activeController.Root = new RootElement(Strings.MainView_Logs) { dvc.Root };
					                        	activeController.AddShowContentsButton(this);
					                        	// The new navigation controller replaces the active
					                        	// one through setActiveController, which raises
					                        	// ActiveControllerChanged.
					                        	setActiveController(new UIRootedNavigationController(activeController));
					                        });
				};
				// The quick log entry follows the same steps as the logs entry, except that its
				// root is reused directly instead of being nested.
				var quickLogElement = (HighlightStyledImageStringElement)Root[1][1];
				quickLogElement.Clicked += (sender, e) =>
				{
					var dvc = new QuickLogView();
					dvc.NavigationItem.LeftBarButtonItem = new UIBarButtonItem { CustomView = new ConnectDisconnectUIButton(instance.ConnectionState == ConnectionStatus.Connecting) };
					
					dvc.Toolbar.SetItems(new[] { 
						new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace), 
						new UIBarButtonItem(new InterfaceCommunicationTypeChooser(instance).UIControl) { CustomView = new ConnectDisconnectSystemHardwareButton() }, 
						new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace) }, false);
					
					dvc.AddShowContentsButton(this);
					
					BeginInvokeOnMainThread(() =>
					                        {
					                        	var activeController = dvc.Searchable ? new TableViewUtilities.SearchableWithDoneRotationAwareDialogViewController() :
					                        		new TableViewUtilities.RotationAwareDialogViewController();
					                        	// The element tree built by QuickLogView is handed
					                        	// to the new controller as is.
					                        	activeController.Root = dvc.Root;
					                        	activeController.AddShowContentsButton(this);
					                        	var nav = new UIRootedNavigationController(activeController);
					                        	setActiveController(nav);
					                        });
				};
				// This row's PreviewMode is set here, while the logs and quick log rows set it in
				// their initializers.
				var dashboardElement = (HighlightStyledImageStringElement)Root[1][2];
				// The dashboard's element is kept in dashboardElement, so the directory handler
				// can move the highlight to it.
				dashboardElement.PreviewMode = true;
				dashboardElement.Clicked += (sender, e) => 
				{
					var dvc = new Gauge_Dashboard_View();
					dvc.NavigationItem.LeftBarButtonItem = new UIBarButtonItem { CustomView = new ConnectDisconnectUIButton(instance.ConnectionState == ConnectionStatus.Connecting) };
					dvc.Toolbar.SetItems(new[] { 
						new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace), 
						new UIBarButtonItem(new InterfaceCommunicationTypeChooser(instance).UIControl) { CustomView = new ConnectDisconnectSystemHardwareButton() }, 
						new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace) }, false);
					
					dvc.AddShowContentsButton(this);
					
					BeginInvokeOnMainThread(() =>
					                        {
					                        	var activeController = dvc.Searchable ? new TableViewUtilities.SearchableWithDoneRotationAwareDialogViewController() :
					                        		new TableViewUtilities.RotationAwareDialogViewController();
					                        	activeController.Root = dvc.Root;
					                        	activeController.AddShowContentsButton(this);
					                        	setActiveController(new UIRootedNavigationController(activeController));
					                        });
				};
				// The monitor, trouble codes and vehicle information entries repeat the dashboard
				// steps with a different view type.
				var monitorElement = (HighlightStyledImageStringElement)Root[1][3];
				monitorElement.Clicked += (sender, e) => 
				{
					var dvc = new Monitors_View();
					dvc.NavigationItem.LeftBarButtonItem = new UIBarButtonItem { CustomView = new ConnectDisconnectUIButton(instance.ConnectionState == ConnectionStatus.Connecting) };
					
					dvc.Toolbar.SetItems(new[] { 
						new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace), 
						new UIBarButtonItem(new InterfaceCommunicationTypeChooser(instance).UIControl) { CustomView = new ConnectDisconnectSystemHardwareButton() }, 
						new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace) }, false);
					dvc.AddShowContentsButton(this);
					BeginInvokeOnMainThread(() =>
					                        {
					                        	var activeController = dvc.Searchable ? new TableViewUtilities.SearchableWithDoneRotationAwareDialogViewController() :
					                        		new TableViewUtilities.RotationAwareDialogViewController();
					                        	activeController.Root = dvc.Root;
					                        	activeController.AddShowContentsButton(this);
					                        	setActiveController(new UIRootedNavigationController(activeController));
					                        });
				};
				// TroubleCodesView builds its own Root in its ViewDidLoad, and that Root is what
				// the shown controller receives here.
				var troubleCodesElement = (HighlightStyledImageStringElement)Root[1][4];
				troubleCodesElement.Clicked += (sender, e) =>
				{
					var dvc = new TroubleCodesView();
					dvc.NavigationItem.LeftBarButtonItem = new UIBarButtonItem { CustomView = new ConnectDisconnectUIButton(instance.ConnectionState == ConnectionStatus.Connecting) };
					
					dvc.Toolbar.SetItems(new[] { 
						new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace), 
						new UIBarButtonItem(new InterfaceCommunicationTypeChooser(instance).UIControl) { CustomView = new ConnectDisconnectSystemHardwareButton() }, 
						new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace) }, false);
					
					dvc.AddShowContentsButton(this);
					BeginInvokeOnMainThread(() =>
					                        {
					                        	var activeController = dvc.Searchable ? new TableViewUtilities.SearchableWithDoneRotationAwareDialogViewController() :
					                        		new TableViewUtilities.RotationAwareDialogViewController();
					                        	activeController.Root = dvc.Root;
					                        	activeController.AddShowContentsButton(this);
					                        	setActiveController(new UIRootedNavigationController(activeController));
					                        });
				};
				// Section 1 row 5 is the vehicle information entry, as laid out in the table
				// above.
				var whitePaperElement = (HighlightStyledImageStringElement)Root[1][5];
				whitePaperElement.Clicked += (sender, e) =>
				{
					var dvc = new VehicleInformationView();
					dvc.NavigationItem.LeftBarButtonItem = new UIBarButtonItem { CustomView = new ConnectDisconnectUIButton(instance.ConnectionState == ConnectionStatus.Connecting) };
					
					dvc.Toolbar.SetItems(new[] { 
						new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace), 
						new UIBarButtonItem(new InterfaceCommunicationTypeChooser(instance).UIControl) { CustomView = new ConnectDisconnectSystemHardwareButton() }, 
						new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace) }, false);
					
					dvc.AddShowContentsButton(this);
					BeginInvokeOnMainThread(() =>
					                        {
					                        	var activeController = dvc.Searchable ? new TableViewUtilities.SearchableWithDoneRotationAwareDialogViewController() :
					                        		new TableViewUtilities.RotationAwareDialogViewController();
					                        	activeController.Root = dvc.Root;
					                        	activeController.AddShowContentsButton(this);
					                        	setActiveController(new UIRootedNavigationController(activeController));
					                        });
				};
				
				// Section 2 holds only this directory row, which leaves the app instead of opening
				// a screen of its own.
				var directoryView1 = (HighlightStyledImageStringElement)Root[2][0];
				directoryView1.PreviewMode = true;
				directoryView1.Clicked += (sender, e) =>
				{
					// Opens an outside page, then moves the highlight to the dashboard entry and
					// shows an empty controller.
					UIApplication.SharedApplication.OpenUrl(new NSUrl("https://partner.example/blog/obdfusion/"));
					
					BeginInvokeOnMainThread(() =>
					                        {
					                        	// activateElement clears every row in section 1
					                        	// before it highlights the dashboard, so only one
					                        	// row stays lit.
					                        	activateElement(dashboardElement);
					                        	// The placeholder controller has no content; it only
					                        	// replaces whatever the detail side showed before.
					                        	setActiveController(new UIRootedNavigationController(new UIViewController()));
					                        });
					
				};
				
				// The connect row uses Selected rather than Clicked because it is a plain
				// StyledStringElement.
				var connectButtonElement = (StyledStringElement)Root[0][0];
				connectButtonElement.Selected += (sender, e) =>
				{
					
					// The connect row works as a button, so it is deselected at once.
					TableView.DeselectRow(connectButtonElement.IndexPath, true);
					
					// reconnect always ends in connect(). After the loop the state is
					// Disconnected, so connect() goes on to start receiving data.
					Action reconnect = () =>
					{
						// Loops until the device reports Disconnected; if the state never changes
						// this blocks the caller.
						if (OBD2Device.Current.State != ConnectionStatus.Disconnected)
						{
							do
							{
								OBD2Device.Disconnect();
							} while (OBD2Device.Current.State != ConnectionStatus.Disconnected);
						}
						
						// Traced: when Connected, the loop runs Disconnect until the state reads
						// Disconnected; connect() then sees neither Connecting nor Connected and
						// calls BeginReceivingData.
						connect();
					};
					
					// When a connection is live the user confirms first, since reconnecting drops
					// the data in progress.
					if (OBD2Device.Current.State != ConnectionStatus.Disconnected)
					{
						
						// Cancel has no handler, so dismissing the alert leaves the connection
						// untouched; only Continue runs reconnect.
						var CancelAction = UIAlertAction.Create(Strings.Cancel, UIAlertActionStyle.Cancel, null);
						var ContinueItemAction = UIAlertAction.Create(Strings.Continue, UIAlertActionStyle.Destructive, (obj) => reconnect());
						var ContinueAlertController = UIAlertController.Create(Strings.Warning_Disconnect, Strings.Warning_Lost_Data, UIAlertControllerStyle.Alert);
						ContinueAlertController.AddAction(CancelAction);
						ContinueAlertController.AddAction(ContinueItemAction);
						
						// The alert is presented from the key window's root controller rather than
						// from this master controller.
						UIApplication.SharedApplication.KeyWindow.RootViewController.PresentViewController(ContinueAlertController, true, null);
					}
					else
					{
						// Already disconnected: reconnect skips its loop and goes straight to
						// connect().
						reconnect();
					}
				};
				
				{
					
					// Section 3 holds help at row 0 and configuration at row 1.
					var helpElement = (HighlightStyledImageStringElement)Root[3][0];
					helpElement.Clicked += (sender, e) => showHelp();
					var configurationElement = Root[3][1] as HighlightStyledImageStringElement;
					// Opening configuration always disconnects first, the same way reconnect does.
					configurationElement.Clicked += (sender, e) =>
					{
						// Unlike the connect row, there is no confirmation alert here, so a live
						// connection is dropped without asking.
						if (OBD2Device.Current.State != ConnectionStatus.Disconnected)
						{
							do
							{
								OBD2Device.Disconnect();
							} while (OBD2Device.Current.State != ConnectionStatus.Disconnected);
						}
						
						var dvc = new SettingsViewController();
						// The settings screen's connect request goes through the same connect() as
						// the connect row.
						dvc.ConnectClicked += (_, o) => this.connect();
						dvc.NavigationItem.LeftBarButtonItem = new UIBarButtonItem { CustomView = new ConnectDisconnectUIButton(instance.ConnectionState == ConnectionStatus.Connecting) };
						dvc.Toolbar.SetItems(new[] { 
							new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace), 
							new UIBarButtonItem(new InterfaceCommunicationTypeChooser(instance).UIControl) { CustomView = new ConnectDisconnectSystemHardwareButton() }, 
							new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace) }, false);
						
						dvc.AddShowContentsButton(this);
						
						
						BeginInvokeOnMainThread(() =>
						                        {
						                        	var activeController = dvc.Searchable ? new TableViewUtilities.SearchableWithDoneRotationAwareDialogViewController() :
						                        		new TableViewUtilities.RotationAwareDialogViewController();
						                        	activeController.Root = dvc.Root;
						                        	activeController.AddShowContentsButton(this);
						                        	setActiveController(new UIRootedNavigationController(activeController));
						                        });
					};
				}
				// The logs entry starts highlighted as the default screen.
				logsElement.Active = true;
			}
			
			public override void ViewDidAppear(bool animated)
			{
				// The logs row is lit on every appearance. Other rows are not cleared here, unlike
				// activateElement.
				base.ViewDidAppear(animated);
				
				(Root[1][0] as HighlightStyledImageStringElement).Active = true;
			}
			
			public override void ViewWillLayoutSubviews()
			{
				base.ViewWillLayoutSubviews();
				// Frames are set by hand on iOS 7 and later, leaving ToolbarHeight at the top for
				// the toolbar; before iOS 8 the menu is also resized.
				if (AppDelegate.IsRunningOnIOS7)
				{
					// The view is pinned to the origin with its own bounds size before the table
					// is placed under the toolbar.
					View.Frame = new CGRect(0, 0, View.Bounds.Width, View.Bounds.Height);
					// For example, a height of 768 with a ToolbarHeight of 44 would put the table
					// at y 44 with a height of 724.
					TableView.Frame = new CGRect(0, ToolbarHeight, View.Bounds.Width, View.Bounds.Height - ToolbarHeight);
					if (menu != null)
					{
						if (!AppDelegate.IsRunningOnIOS8)
						{
							// On iOS 7 only, since iOS 8 and later skip this branch, the menu gets
							// the same frame as the table.
							menu.Frame = new CGRect(0, ToolbarHeight, View.Bounds.Width, View.Bounds.Height - ToolbarHeight);
						}
					}
				}
			}
			
			public void AddContentsButton(UIBarButtonItem button)
			{
				// The contents button replaces every toolbar item; RemoveContentsButton empties
				// the toolbar instead.
				SetToolbarItems(new[] { button }, false);
			}
			
			public void RemoveContentsButton()
			{
				SetToolbarItems(new UIBarButtonItem[] { }, false);
			}
			
			private void connect()
			{
				// Tapping while connecting cancels by setting the state to Disconnected instead of
				// calling Disconnect.
				if (OBD2Device.Current.State == ConnectionStatus.Connecting)
				{
					// Setting the state is the whole cancellation; the method returns without
					// starting or stopping anything else.
					OBD2Device.Current.State = ConnectionStatus.Disconnected;
					return;
				}
				
				// A live connection is left alone, so there is no second receive loop.
				if (OBD2Device.Current.State != ConnectionStatus.Connected)
				{
					// Reached only from Disconnected, or from any other state that is neither
					// Connecting nor Connected.
					OBD2Device.BeginReceivingData();
				}
			}
			
			
			
			private void promptForInterfaceCommunicationType()
			{
				// The chooser is shown over the controller that Util reports as visible, not over
				// this one.
				new InterfaceCommunicationTypeChooser(instance).Prompt(Util.GetIndependentVisibleViewController());
			}
			
			private void showHelp()
			{
				// The help page has a manual link that opens ApplicationConstants.UsersGuide and
				// an About section whose row presents the purchase category table modally.
				var dvc = new BaseDialogViewController(new RootElement(Strings.Help) {
				                                       	new Section { 
				                                       		new StyledStringElement(Strings.Help_Using_Manual,
				                                       		                        () => UIApplication.SharedApplication.OpenUrl(new NSUrl(ApplicationConstants.UsersGuide)), 
				                                       		                        UIImage.FromBundle(ImageFiles.Help))
				                                       	},
				                                       	new Section(Strings.About) {
				                                       		new StyledMultilineElement(
				                                       			"This Product uses iAP Receipts for authentication. Please provide your email address if you would like to submit an iAP Receipt to troubleshoot our servers: [ Please include the subject of your email as the iAP Receipt. ]",
				                                       			() => Util.GetIndependentVisibleViewController().PresentViewController(new UINavigationController(new IAPCategoryTableView()), true, null))
				                                       			{MultilineColor = UIColor.White },
				                                       	},
				                                       });
				// Help replaces the detail side like the other entries but does not change which
				// row is highlighted.
				setActiveController(new UIRootedNavigationController(dvc));
			}
			
			private void activateElement(HighlightStyledImageStringElement element)
			{
				// Assumes every row of section 1 is a highlight element; any other row type would
				// make this loop throw.
				foreach (HighlightStyledImageStringElement it in Root[1])
					it.Active = false;
				
				element.Active = true;
			}
			
			private void setActiveController(UIRootedNavigationController controller)
			{
				// The field is stored before the event is raised so handlers read the new
				// controller.
				activeController = controller;
				// Raised on every call, even when the same kind of screen is opened again.
				OnActiveControllerChanged(EventArgs.Empty);
			}
			
			public void SetConnectionState(ConnectionStatus connectionStatus)
			{
				// The connect row names the state; the bar button turns green once connected.
				var connectElement = (StyledStringElement)Root[0][0];
				// Traced: Connecting gives the Connecting caption while the button shows Connect
				// in red, since SetConnectedState only checks for Connected.
				connectElement.Caption = connectionStatus == ConnectionStatus.Connected ? Strings.Connected :
					connectionStatus == ConnectionStatus.Connecting ? Strings.Connecting : Strings.Connect;
				connectButton.SetConnectedState(connectionStatus == ConnectionStatus.Connected);
			}
			
			public event EventHandler ActiveControllerChanged;
			
			protected void OnActiveControllerChanged(EventArgs e)
			{
				// A null check runs before the raise, so nothing happens when there are no
				// subscribers.
				if (ActiveControllerChanged != null)
				{
					ActiveControllerChanged(this, e);
				}
			}
			
			/// <summary>
			/// Activation may come from another thread, so the highlight runs on the main thread.
			/// </summary>
			private void dataLogsActivated(object sender, EventArgs e)
			{
				// Only the logs row is lit; any row highlighted before stays highlighted.
				InvokeOnMainThread(highlightDataLogsElement);
			}
			
			/// <summary>
			/// These helpers set Active on fixed rows: row 0 of section 1 for logs and row 3 for
			/// monitor.
			/// </summary>
			private void highlightDataLogsElement()
			{
				(Root[1][0] as HighlightStyledImageStringElement).Active = true;
			}
			
			private void unhighlightDataLogsElement()
			{
				(Root[1][0] as HighlightStyledImageStringElement).Active = false;
			}
			
			private void highlightMonitorElement()
			{
				(Root[1][3] as HighlightStyledImageStringElement).Active = true;
			}
			
			private void unhighlightMonitorElement()
			{
				(Root[1][3] as HighlightStyledImageStringElement).Active = false;
			}
			
			private void queueHighlightMonitorElement()
			{
				// The highlight is handed to a new InvokeOnMainThreadProxy, and the instance is
				// not stored.
				new InvokeOnMainThreadProxy(highlightMonitorElementOnMainThread);
			}
			
			private void highlightMonitorElementOnMainThread()
			{
				(Root[1][3] as HighlightStyledImageStringElement).Active = true;
			}
			
			private void unhighlightMonitorElementOnMainThread()
			{
				(Root[1][3] as HighlightStyledImageStringElement).Active = false;
			}
			
			private void showExtraElement()
			{
				// The row is made visible and the table is then reloaded through ReloadComplete so
				// the change shows.
				Root[4][2].Visible = true;
				ReloadComplete();
			}
			
			/// <summary>
			/// When CancelOtherApplicationActions is false, e.Cancel is left at whatever value it
			/// already had.
			/// </summary>
			private void viewClosing(object sender, ViewClosingEventArgs e)
			{
				// A close is only cancelled when the args ask to cancel other application actions.
				if (e.CancelOtherApplicationActions) { e.Cancel = true; }
			}
		}
	}
}
