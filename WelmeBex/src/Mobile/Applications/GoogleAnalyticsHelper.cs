/*
 * Sets up an analytics tracker and reports screen names, both only while anonymous statistics are
 * enabled. Initialize must run first, because SetScreenName does nothing while the tracker is
 * still null.
 */
using WelmeBex.Mobile.Applications.Shared;
using Google.Analytics;


namespace WelmeBex.Mobile.Applications
{
	static class GoogleAnalyticsHelper
	{
		static ITracker googleAnalyticsTracker;
		static readonly string TrackingId = "UA-XXXXXXXX-X";

		internal static void SetScreenName (string screenName)
		{
			if (SharedApplicationBase.AnonymousStatisticsEnabled == false)
				return;

			if (googleAnalyticsTracker == null)
				return;
			googleAnalyticsTracker.Set(GaiConstants.ScreenName, screenName);
		}

		internal static void Initialize ()
		{
			if (SharedApplicationBase.AnonymousStatisticsEnabled == false)
				return;

			// Queued hits are sent every 5 seconds.
			Gai.SharedInstance.DispatchInterval = 5;
			googleAnalyticsTracker = Gai.SharedInstance.GetTracker ("Dashboard", TrackingId);
		}
	}
}
