/*
 * Gathers the monitor test, oxygen sensor, on-board test and vehicle information views into one
 * tab bar. They are made in the constructor and set as tabs in ViewDidLoad, in that order. None
 * gets a title or tab item here, so what their tabs show comes from the views themselves.
 */
using Foundation;
using WelmeBex.Mobile.Applications.Components;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.Resources.General;
using UIKit;

namespace WelmeBex.Mobile.Applications.Controllers
{
	public class MonitorsViewController : UITabBarController, IShowContentsButton
	{
		private UIViewController monitorTests;
		private UIViewController oxygenSensors;
		private UIViewController onboardTests;
		private UIViewController vehicleInformation;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MonitorsViewController()
		{
			Title = Strings.Monitor;
			monitorTests = new MonitorTestsView();
			oxygenSensors = new OxygenSensorsView();
			onboardTests = new OnBoardTestsView();
			vehicleInformation = new VehicleInformationView();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void ViewDidLoad()
		{
			base.ViewDidLoad();
			ViewControllers = new[] { monitorTests, oxygenSensors, onboardTests, vehicleInformation };
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddContentsButton(UIBarButtonItem button)
		{
			// Unlike the diagnostics and logs tab bars, this one puts the contents button on the
			// right side of the navigation item, and RemoveContentsButton clears that same side.
			NavigationItem.RightBarButtonItem = button;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RemoveContentsButton()
		{
			NavigationItem.RightBarButtonItem = null;
		}
	}
}
