using System;
using System.Globalization;

namespace WelmeBex.Mobile.Applications.Shared
{
	/// <summary>
	/// The app's own settings: the licence version accepted, the last rating prompt, and keeping the
	/// screen awake.
	/// </summary>
	public class ApplicationSettings
	{
		const string LicenseAgreementVersionNumberKey = "LicenseAgreementVersionNumber";
		const string LastRatingPromptDateKey = "LastRatingPromptDate";

		static readonly TimeSpan RatingPromptInterval = TimeSpan.FromDays(30);

		/// <summary>
		/// The version of the licence agreement the user accepted; 0 when none was.
		/// </summary>
		public int LicenseAgreementVersionNumber
		{
			get { return int.Parse(Preferences.GetPreference(LicenseAgreementVersionNumberKey, "0"), CultureInfo.InvariantCulture); }
			set { Preferences.SetPreference(LicenseAgreementVersionNumberKey, value.ToString(CultureInfo.InvariantCulture)); }
		}

		public DateTime LastRatingPromptDate
		{
			get
			{
				var text = Preferences.GetPreference(LastRatingPromptDateKey, null);
				return text == null ? DateTime.MinValue : DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
			}
			set { Preferences.SetPreference(LastRatingPromptDateKey, value.ToString("o", CultureInfo.InvariantCulture)); }
		}

		/// <summary>
		/// Keep the screen awake while connected to the vehicle (on unless the user turns it off).
		/// </summary>
		public bool KeepScreenOnWhenConnected
		{
			get { return Preferences.GetPreference("KeepScreenOnWhenConnected", "True") == "True"; }
			set { Preferences.SetPreference("KeepScreenOnWhenConnected", value.ToString()); }
		}

		/// <summary>
		/// Something else decides about the screen for now, so the connection leaves it alone.
		/// </summary>
		public bool KeepScreenOnPreferenceOverridden { get; set; }

		/// <summary>
		/// The rating prompt is due once the interval has passed since the last one; the first time
		/// this is asked starts the clock.
		/// </summary>
		public bool ShouldPromptForAppRatingNow
		{
			get
			{
				if (LastRatingPromptDate == DateTime.MinValue)
					LastRatingPromptDate = DateTime.Now;
				return DateTime.Now - LastRatingPromptDate >= RatingPromptInterval;
			}
		}
	}
}
