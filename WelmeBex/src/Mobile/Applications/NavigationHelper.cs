using UIKit;
using WelmeBex.Mobile.Applications.Shared;

namespace WelmeBex.Mobile.Applications
{
	public static class NavigationHelper
	{
		/// <summary>
		/// Pushes the controller on the detail pane's navigation.
		/// </summary>
		public static void ShowViewController(UIViewController controller)
		{
			OBD2ApplicationBase.Instance.NavigationController.PushViewController(controller, true);
		}
	}

	/// <summary>
	/// The status bar's network activity indicator.
	/// </summary>
	public static class StatusBar
	{
		public static void ShowNetworkActivity() => UIApplication.SharedApplication.NetworkActivityIndicatorVisible = true;

		public static void HideNetworkActivity() => UIApplication.SharedApplication.NetworkActivityIndicatorVisible = false;
	}
}
