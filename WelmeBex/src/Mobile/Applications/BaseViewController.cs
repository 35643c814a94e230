using UIKit;

namespace WelmeBex.Mobile.Applications
{
	public static class BaseViewController
	{
		/// <summary>
		/// Puts the scan tool's connection at the top of a dialog screen; another screen gets a warning
		/// that it needs the connection.
		/// </summary>
		public static void AddOrWarnAboutScanToolConnectionDialog(UIViewController controller)
		{
			if (controller is MonoTouch.Dialog.DialogViewController)
			{
				BaseDialogViewController.CreateScanToolElement(controller);
				return;
			}
			var alert = UIAlertController.Create("Scan Tool", "Connect to the scan tool to read the vehicle.", UIAlertControllerStyle.Alert);
			alert.AddAction(UIAlertAction.Create("OK", UIAlertActionStyle.Default, null));
			controller.PresentViewController(alert, true, null);
		}
	}
}
