using UIKit;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// Asks a user who likes the app to rate it in the store. Showing it answers the rating prompt.
	/// </summary>
	public class RateMeViewController : UIViewController
	{
		public override void ViewDidLoad()
		{
			base.ViewDidLoad();
			Title = "Rate " + AppResources.ApplicationName;
			AlertHelper.SetLastRatingPromptDate();

			View.AddSubview(new UILabel { Text = "Thank you! Would you rate " + AppResources.ApplicationName + " in the App Store?" });

			var toolbar = new UIToolbar();
			toolbar.SetItems(new[] {
				new UIBarButtonItem("Not Now", UIBarButtonItemStyle.Plain, (sender, e) => DismissViewController(true, null)),
				new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace),
				new UIBarButtonItem("Rate Now", UIBarButtonItemStyle.Done, (sender, e) => DismissViewController(true, AlertHelper.OpenApplicationUrl))
			}, false);
			View.AddSubview(toolbar);
		}
	}
}
