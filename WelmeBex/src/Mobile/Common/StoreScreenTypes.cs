using Foundation;
using UIKit;

namespace WelmeBex.Mobile.Common
{
	public enum ProgressHudDisplayMode { Text }

	/// <summary>
	/// The progress HUD as the store screens call it: a toast goes by itself after its time.
	/// </summary>
	public static class BTProgressHUD
	{
		public static void ShowToast(string status, bool showOverlay, int timeoutMs, ProgressHudDisplayMode displayMode, object owner)
		{
			BigTed.BTProgressHUD.Show(status);
			App.InvokeOnMainThreadDelayed(timeoutMs, BigTed.BTProgressHUD.Dismiss);
		}
	}

	public static class StandardColors
	{
		public static UIColor BorderColor => UIColor.Black;
	}

	/// <summary>
	/// The look of the store screens' navigation bar.
	/// </summary>
	public static class NavController
	{
		public static UIColor NavBarBarTintColor => UIColor.White;
		public static UIColor NavBarTintColor => UIColor.Black;
		public static UIColor RightBarButtonColor => UIColor.Black;
		public static bool NavBarTranslucent => false;
		public static UIStringAttributes NavBarTextAttributes => new UIStringAttributes();
	}

	/// <summary>
	/// A table source whose cells are of one kind, named by their reuse key.
	/// </summary>
	public class UITableViewSourceStyled : UITableViewSource
	{
		protected readonly NSString CellKey;

		public UITableViewSourceStyled(NSString cellKey)
		{
			CellKey = cellKey;
		}
	}
}
