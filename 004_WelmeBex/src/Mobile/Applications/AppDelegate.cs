using Foundation;
using UIKit;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// The application delegate that UIApplication.Main creates: it opens the window on the main
	/// split view.
	/// </summary>
	[Register("AppDelegate")]
	public class AppDelegate : UIApplicationDelegate
	{
		public static bool IsRunningOnIOS7 => UIDevice.CurrentDevice.CheckSystemVersion(7, 0);

		public static bool IsRunningOnIOS8 => VersionHelper.IsVersion8OrLater;

		public override UIWindow Window { get; set; }

		public override bool FinishedLaunching(UIApplication application, NSDictionary launchOptions)
		{
			new VehicleManagementBase();
			Window = new UIWindow(UIScreen.MainScreen.Bounds);
			Window.RootViewController = new MainViewControlleriPad();
			Window.MakeKeyAndVisible();
			return true;
		}
	}
}
