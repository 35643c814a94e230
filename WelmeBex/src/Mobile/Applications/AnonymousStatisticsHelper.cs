using WelmeBex.Mobile.Applications.Shared;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// The user's answer to the anonymous-statistics question, stored with the preferences.
	/// </summary>
	static class AnonymousStatisticsHelper
	{
		public static bool UserHasChosenOptInOrOptOut
		{
			get { return Preferences.GetPreference(SharedApplicationBase.AnonymousStatisticsEnabledKey, null) != null; }
		}

		public static void OptInToSharingAnonymousStatistics()
		{
			SharedApplicationBase.AnonymousStatisticsEnabled = true;
		}

		public static void OptOutFromSharingAnonymousStatistics()
		{
			SharedApplicationBase.AnonymousStatisticsEnabled = false;
		}
	}
}
