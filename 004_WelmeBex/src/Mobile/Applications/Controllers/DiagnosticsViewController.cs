using Foundation;
using WelmeBex.Mobile.Applications.Components;
using WelmeBex.Resources.General;
using UIKit;

namespace WelmeBex.Mobile.Applications.Controllers
{
	/// <summary>
	/// Tab bar grouping the trouble codes, freeze frame, PID grid and diagnostic report screens.
	/// </summary>
	public class DiagnosticsViewController : UITabBarController, IShowContentsButton
	{
		private UIViewController troubleCodes;

		private UIViewController freezeFrame;

		private UIViewController pidGrid;

		private UIViewController diagnosticReport;

		/// <summary>
		/// Child tabs are created here and attached in ViewDidLoad.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DiagnosticsViewController()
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
