using UIKit;
using WelmeBex.OBD2;
using WelmeBex.Shared.Core;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// What is running, as the adapter helpers reach it: the scan tool and the screen on top.
	/// </summary>
	public static class MainApplicationActivity
	{
		public static OBD2Device ScanTool => OBD2Device.Current;

		public static UIViewController GetCurrentViewController() => Util.GetIndependentVisibleViewController();

		/// <summary>
		/// How the last download of the vehicle configuration went.
		/// </summary>
		public static LastConfigServiceResult VehicleConfigServiceStatus { get; set; }

		/// <summary>
		/// Set once a purchase completes: the trouble codes are to be refreshed and the purchases sent to the web service.
		/// </summary>
		public static bool AppShouldUpdateTCShort { get; set; }

		public static bool ShouldSendUserPurchasesToWS { get; set; }
	}
}
