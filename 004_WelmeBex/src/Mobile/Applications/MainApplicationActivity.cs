using UIKit;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// What is running, as the adapter helpers reach it: the scan tool and the screen on top.
	/// </summary>
	public static class MainApplicationActivity
	{
		public static OBD2Device ScanTool => OBD2Device.Current;

		public static UIViewController GetCurrentViewController() => Util.GetIndependentVisibleViewController();
	}
}
