using System;
using MonoTouch.Dialog;
using UIKit;
using WelmeBex.Mobile.Applications.Logs;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// The split view: the menu as master and, as detail, the controller the menu makes active.
	/// </summary>
	public sealed partial class MainViewControlleriPad
	{
		private static MainViewControlleriPad instance;

		private readonly MasterDialogViewController master;

		public MainViewControlleriPad()
		{
			instance = this;
			master = new MasterDialogViewController();
			master.ActiveControllerChanged += (sender, e) => ViewControllers = new UIViewController[] { ViewControllers[0], master.activeController };
			ViewControllers = new UIViewController[] { new UINavigationController(master), new UINavigationController(new UIViewController()) };
			master.ShowDefaultScreen();
			OBD2Device.Current.StateChanged += (sender, e) => master.SetConnectionState(e.CurrentStatus);
		}

		public ConnectionStatus ConnectionState
		{
			get { return OBD2Device.Current.State; }
		}

		/// <summary>
		/// Brings the menu back beside the detail pane.
		/// </summary>
		public void ShowMenu()
		{
			PreferredDisplayMode = UISplitViewControllerDisplayMode.AllVisible;
		}

		private partial class MasterDialogViewController
		{
			private const float ToolbarHeight = 44;

			private UIView menu;

			internal UIRootedNavigationController activeController;

			private readonly ConnectUIButton connectButton = new ConnectUIButton();

			public MasterDialogViewController() : base(UITableViewStyle.Plain, null)
			{
				DataLogsView.DataLogsViewActivated += dataLogsActivated;
				connectButton.SetConnectedState(false);
				NavigationItem.RightBarButtonItem = new UIBarButtonItem(connectButton);
				NavigationItem.LeftBarButtonItem = new UIBarButtonItem(new InterfaceCommunicationTypeChooser(instance).UIControl);
			}

			/// <summary>
			/// Selects the default entry, Data Logs, as a finger would.
			/// </summary>
			internal void ShowDefaultScreen()
			{
				var view = View;
				var logsElement = Root[1][0];
				logsElement.Selected(this, TableView, logsElement.IndexPath);
			}
		}
	}
}
