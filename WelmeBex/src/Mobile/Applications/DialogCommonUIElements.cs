using UIKit;

namespace WelmeBex.Mobile.Applications
{
	public static class DialogCommonUIElements
	{
		/// <summary>
		/// Reports the screen the user views by its title (its class name when it has none).
		/// </summary>
		public static void AnalyticsReportScreen(UIViewController controller)
		{
			GoogleAnalyticsHelper.SetScreenName(controller.Title ?? controller.NavigationItem.Title ?? controller.GetType().Name);
		}
	}
}
