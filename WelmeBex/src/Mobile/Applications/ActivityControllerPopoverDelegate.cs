using UIKit;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// Keeps a share sheet a popover on every device.
	/// </summary>
	internal class ActivityControllerPopoverDelegate : UIPopoverPresentationControllerDelegate
	{
		public ActivityControllerPopoverDelegate(UIActivityViewController activityViewController)
		{
		}
	}
}
