using CoreLocation;
using MapKit;
using WelmeBex.Mobile.Applications.Components;
using WelmeBex.Resources.General;
using UIKit;
using Foundation;

namespace WelmeBex.Mobile.Applications.Controllers
{
	/// <summary>
	/// Tab bar grouping the message log, data logs, trip meter and graphing screens.
	/// </summary>
	public class LogsViewController : UITabBarController, IShowContentsButton
	{
		private UIViewController messageLogView;
		private UIViewController dataLogsView;
		private UIViewController tripMeterView;
		private UIViewController graphingView;

		/// <summary>
		/// Child tabs are created here and attached in ViewDidLoad.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LogsViewController()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void ViewDidLoad()
		{
		}

		/// <summary>
		/// Implements IShowContentsButton so a parent can place a contents button on this
		/// container's navigation bar.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddContentsButton(UIBarButtonItem button)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RemoveContentsButton()
		{
		}
	}
}
