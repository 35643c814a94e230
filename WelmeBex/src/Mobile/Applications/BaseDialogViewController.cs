using System;
using System.Linq;
using CoreGraphics;
using MonoTouch.Dialog;
using UIKit;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// The dialog screens' base: a table with a hidden toolbar under it. The toolbar lives in the
	/// view, so reading it loads the view (and the screen builds its Root then).
	/// </summary>
	public class BaseDialogViewController : DialogViewController
	{
		private UIToolbar toolbar;

		public BaseDialogViewController() : base(UITableViewStyle.Grouped, null) { }

		public BaseDialogViewController(RootElement root) : base(UITableViewStyle.Grouped, root) { }

		public BaseDialogViewController(UITableViewStyle style, RootElement root) : base(style, root) { }

		/// <summary>
		/// The path of a resource file in the bundle.
		/// </summary>
		protected static string GetResourceFileFullPath(string name) => System.IO.Path.Combine(Foundation.NSBundle.MainBundle.BundlePath, name);

		/// <summary>
		/// Goes back to the first screen of this screen's navigation.
		/// </summary>
		protected void PopToHomeViewController() => NavigationController?.PopToRootViewController(true);

		public UIToolbar Toolbar
		{
			get
			{
				if (!IsViewLoaded) { var view = View; }
				return toolbar;
			}
			set { toolbar = value; }
		}

		/// <summary>
		/// The vehicle connected, else the last one met.
		/// </summary>
		internal static WelmeBex.Utilities.VehicleManagement.Vehicle MostRecentDisplayableVehicle => WelmeBex.Utilities.VehicleManagement.VehicleManagementBase.Current?.ActiveVehicle ?? WelmeBex.Utilities.VehicleManagement.VehicleManagementBase.Current?.Vehicles.LastOrDefault();

		/// <summary>
		/// True when the screen is shown with a search bar and a Done button.
		/// </summary>
		public bool Searchable { get; protected set; }

		internal MainPopover MainPopover => mainPopover ?? (mainPopover = new MainPopover(this));
		private MainPopover mainPopover;

		protected RootElement settingsRoot;

		protected UINavigationBar navigationBarView => NavigationController?.NavigationBar ?? new UINavigationBar();

		/// <summary>
		/// The main split view, which shows the menu.
		/// </summary>
		protected MainViewControlleriPad RootViewController => UIApplication.SharedApplication.KeyWindow?.RootViewController as MainViewControlleriPad;

		/// <summary>
		/// Titles the screen and gives it a Menu button.
		/// </summary>
		protected void createMenu(string title, EventHandler menuClicked)
		{
			Title = title;
			NavigationItem.LeftBarButtonItem = new UIBarButtonItem("Menu", UIBarButtonItemStyle.Plain, menuClicked);
		}

		/// <summary>
		/// Stores what the screen shows; preference pages save when they leave the screen.
		/// </summary>
		public virtual void SavePreferences() { }

		/// <summary>
		/// The menu shows a screen's Root in a controller of its own, so a root that must know when
		/// it is shown learns it here.
		/// </summary>
		public override void ViewDidAppear(bool animated)
		{
			base.ViewDidAppear(animated);
			(Root as IShownRoot)?.Shown(true);
		}

		public override void ViewDidDisappear(bool animated)
		{
			base.ViewDidDisappear(animated);
			(Root as IShownRoot)?.Shown(false);
		}

		/// <summary>
		/// Puts the scan tool's connection state at the top of the screen's dialog; tapping it connects.
		/// </summary>
		public static void CreateScanToolElement(UIViewController controller)
		{
			var root = (controller as DialogViewController)?.Root;
			if (root == null) return;
			if (root.Count > 0 && root[0].Caption == "Scan Tool") root.RemoveAt(0);
			root.Insert(0, new Section("Scan Tool") { new ScanToolElement() });
		}

		private class ScanToolElement : StyledStringElement
		{
			public ScanToolElement() : base("Connection", () => { if (OBD2Device.Current.State == ConnectionStatus.Disconnected) OBD2Device.BeginReceivingData(); }) { }

			public override string Summary() => OBD2Device.Current.State.ToString();
		}

		/// <summary>
		/// The table fills the view above the toolbar.
		/// </summary>
		public override void LoadView()
		{
			var bounds = UIScreen.MainScreen.Bounds;
			View = new UIView(bounds);
			TableView.Frame = new CGRect(0, 0, bounds.Width, bounds.Height - 44);
			View.AddSubview(TableView);
			toolbar = new UIToolbar(new CGRect(0, bounds.Height - 44, bounds.Width, 44)) { Hidden = true };
			View.AddSubview(toolbar);
		}
	}

	public interface IShownRoot
	{
		void Shown(bool shown);
	}
}
