using UIKit;

namespace WelmeBex.Mobile.Applications
{
	public static class DialogCommonUIElements
	{
		/// <summary>
		/// Reports the screen the user views to the anonymous statistics, which the start-up issue
		/// brings in (GoogleAnalyticsHelper); until then there is nothing to report to.
		/// </summary>
		public static void AnalyticsReportScreen(UIViewController controller)
		{
		}
	}
}
