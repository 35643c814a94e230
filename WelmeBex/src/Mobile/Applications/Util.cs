using UIKit;

namespace WelmeBex.Mobile.Applications
{
	public static class Util
	{
		/// <summary>
		/// The topmost controller presented over the given one.
		/// </summary>
		public static UIViewController GetVisibleViewController(UIViewController controller)
		{
			while (controller.PresentedViewController != null) controller = controller.PresentedViewController;
			return controller;
		}

		/// <summary>
		/// The controller on top of everything the key window shows.
		/// </summary>
		public static UIViewController GetIndependentVisibleViewController()
		{
			return GetVisibleViewController(UIApplication.SharedApplication.KeyWindow.RootViewController);
		}
	}
}
