using System.IO;
using UIKit;
using WelmeBex.Mobile.Applications.Shared;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// Shows the licence agreement of the current version, from the bundle. Accepting stores the version
	/// and asks the anonymous-statistics question; declining leaves the app behind the agreement.
	/// </summary>
	public class LicenseViewController : UIViewController
	{
		public override void ViewDidLoad()
		{
			base.ViewDidLoad();
			Title = "License Agreement";
			// Answered with Accept or Decline: it cannot be swiped away.
			ModalInPresentation = true;

			// The agreement is a document in the bundle, shown by its file.
			View.AddSubview(new UILabel { Text = Path.GetFileName(LicenseHelper.LicenseAgreementPath) });

			var toolbar = new UIToolbar();
			toolbar.SetItems(new[] {
				new UIBarButtonItem("Decline", UIBarButtonItemStyle.Plain, (sender, e) => decline()),
				new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace),
				new UIBarButtonItem("Accept", UIBarButtonItemStyle.Done, (sender, e) => accept())
			}, false);
			View.AddSubview(toolbar);
		}

		void accept()
		{
			OBD2ApplicationBase.Instance.Settings.LicenseAgreementVersionNumber = LicenseHelper.LicenseAgreementVersion;
			DismissViewController(true, () =>
			{
				if (!AnonymousStatisticsHelper.UserHasChosenOptInOrOptOut)
					AlertHelper.ShowAnonymousStatisticsOptOutDialog();
			});
		}

		void decline()
		{
			AlertHelper.ShowSimpleAlert(Title, "The license agreement must be accepted to use " + AppResources.ApplicationName + ".", "OK");
		}
	}
}
