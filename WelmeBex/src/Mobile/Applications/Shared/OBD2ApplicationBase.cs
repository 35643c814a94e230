using System;
using System.IO;
using Foundation;
using MessageUI;
using UIKit;
using WelmeBex.Utilities;

namespace WelmeBex.Mobile.Applications.Shared
{
	/// <summary>
	/// What the whole app shares, whatever its platform.
	/// </summary>
	public class SharedApplicationBase
	{
		internal const string AnonymousStatisticsEnabledKey = "AnonymousStatisticsEnabled";

		/// <summary>
		/// The user's anonymous-statistics choice; off until the user opts in.
		/// </summary>
		public static bool AnonymousStatisticsEnabled
		{
			get { return Preferences.GetPreference(AnonymousStatisticsEnabledKey, null) == bool.TrueString; }
			set { Preferences.SetPreference(AnonymousStatisticsEnabledKey, value.ToString()); }
		}
	}

	/// <summary>
	/// The OBD-II application: its settings and where it shows its screens.
	/// </summary>
	public class OBD2ApplicationBase : SharedApplicationBase
	{
		const string FeedbackEmailAddress = "feedback@partner.example";

		public static OBD2ApplicationBase Instance { get; } = new OBD2ApplicationBase();

		public event Action<StatusMessage> NewStatusMessage;

		public event EventHandler SettingsChanged;

		public ApplicationSettings Settings { get; } = new ApplicationSettings();

		/// <summary>
		/// The status display, where the app logs its errors.
		/// </summary>
		public IStatusLog Logger => StatusDisplay.Current;

		public bool UserInterfaceIdiomIsPhone => UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Phone;

		public UINavigationController NavigationController => App.Instance.NavigationController;

		public bool IsDropboxLinked => App.DropboxSession.IsLinked;

		/// <summary>
		/// The app's store page, where it is rated and updated.
		/// </summary>
		public NSUrl ApplicationUpgradeUrl => new NSUrl("https://apps.example/app/" + AppResources.ApplicationName);

		public MFMailComposeViewController EmailComposerViewController => new EmailViewController();

		public void DispatchSettingsChanged()
		{
			SettingsChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Opens a feedback e-mail; it carries the debug log when the user shares anonymous statistics.
		/// Giving feedback answers the rating prompt.
		/// </summary>
		public void OpenEmailFeedbackClient(MFMailComposeViewController composer)
		{
			AlertHelper.SetLastRatingPromptDate();
			composer.SetToRecipients(new[] { FeedbackEmailAddress });
			composer.SetSubject(AppResources.ApplicationName + " Feedback");
			composer.SetMessageBody(String.Empty, false);
			if (AnonymousStatisticsEnabled && StatusDisplay.Current != null)
				foreach (var file in Directory.GetFiles(StatusDisplay.Current.DebugDirectory))
					composer.AddAttachmentData(NSData.FromFile(file), "text/plain", Path.GetFileName(file));
			composer.Finished += (sender, e) => composer.DismissViewController(true, null);
			// Presented after a delay, because this runs from an alert callback.
			NavigationController.PresentViewControllerDelayed(composer, true);
		}
	}
}
