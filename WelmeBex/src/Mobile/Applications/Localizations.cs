/*
 * Holds fixed English texts grouped by screen in nested static classes, read as, for example,
 * Localizations.Connections.TryAgain.
 */
namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// The texts of the notifications and warnings, one entry a line.
	/// </summary>
	public static class Localizations
	{
		public static class General
		{
			public const string Cancel = "Cancel";
		}

		public static class ScreenEmail
		{
			public const string DoNotShowAgain = "Do not show again";
		}

		public static class Connections
		{
			public const string FindOBDDevice = "Find OBD Device";
			public const string TryAgain = "Try Again";
			/// <summary>
			/// A format string whose {0} must be filled, for example through string.Format, before
			/// it is shown.
			/// </summary>
			public const string EnteredBeaconRange = "Entered beacon range {0}";
			public const string ConnectionFailureNotificationBody = "Connection failed";
		}

		public static class PIDs
		{
			public const string ConnectionLost = "Connection Lost";
		}
	}
}
