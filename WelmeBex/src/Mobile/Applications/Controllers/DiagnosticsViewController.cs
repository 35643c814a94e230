/*
 * Builds a four-tab diagnostics screen. The constructor creates each child view with its own tab
 * bar item: a title, an image and a selected image. ViewDidLoad then hands them to the tab bar in
 * this order: trouble codes, freeze frame, PID grid, diagnostic report. The contents button is
 * shown and removed through the left bar button of this controller's navigation item.
 */
using Foundation;
using WelmeBex.Mobile.Applications.Components;
using WelmeBex.Resources.General;
using UIKit;
using WelmeBex.Shared.Controllers;

namespace WelmeBex.Mobile.Applications.Controllers
{
	public class DiagnosticsViewController : UITabBarController, IShowContentsButton
	{
		private UIViewController troubleCodes;

		private UIViewController freezeFrame;

		private UIViewController pidGrid;

		private UIViewController diagnosticReport;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DiagnosticsViewController()
		{
			Title = "Diagnostics";
			troubleCodes = new TroubleCodesView { TabBarItem = new UITabBarItem("Trouble Codes", ImageLoader.Tabs.Diagnostics.TroubleCodes, ImageLoader.Tabs.Diagnostics.TroubleCodesSelected) };
			freezeFrame = new FreezeFrameView { TabBarItem = new UITabBarItem("Freeze Frame", ImageLoader.Tabs.Diagnostics.FreezeFrame, ImageLoader.Tabs.Diagnostics.FreezeFrameSelected) };
			pidGrid = new PIDGridViewController { TabBarItem = new UITabBarItem("PID Grid", ImageLoader.Tabs.Diagnostics.PIDGrid, ImageLoader.Tabs.Diagnostics.PIDGridSelected) };
			diagnosticReport = new DiagnosticReportView { TabBarItem = new UITabBarItem("Diagnostic Report", ImageLoader.Tabs.Diagnostics.DiagnosticReport, ImageLoader.Tabs.Diagnostics.DiagnosticReportSelected) };
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void ViewDidLoad()
		{
			base.ViewDidLoad();
			// The children are made in the constructor but are set as tabs only here, after
			// base.ViewDidLoad, so the tab order follows this array.
			ViewControllers = new[] { troubleCodes, freezeFrame, pidGrid, diagnosticReport };
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddContentsButton(UIBarButtonItem button)
		{
			NavigationItem.LeftBarButtonItem = button;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RemoveContentsButton()
		{
			// Setting null removes whatever left button is there, not only one placed by
			// AddContentsButton.
			NavigationItem.LeftBarButtonItem = null;
		}
	}
}
