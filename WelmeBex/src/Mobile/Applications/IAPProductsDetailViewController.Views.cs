using System;
using UIKit;

namespace WelmeBex.Mobile.Applications
{
	public partial class IAPProductsDetailViewController
	{
		/// <summary>
		/// The views that the storyboard gives this screen: title, description and the buy button.
		/// </summary>
		public override void LoadView()
		{
			View = new UIView(UIScreen.MainScreen.Bounds);
			titleLabel = new UILabel();
			descriptionTextView = new UITextView();
			downloadSizeLabel = new UILabel();
			buyButton = new UIButton(UIButtonType.System);
			titleLabelTop = new NSLayoutConstraint();
			foreach (var view in new UIView[] { titleLabel, descriptionTextView, downloadSizeLabel, buyButton })
				View.AddSubview(view);
		}

		/// <summary>
		/// Runs the update on the main thread inside an animation block, which the update commits.
		/// </summary>
		void UpdateUIAnimated(Action update)
		{
			InvokeOnMainThread(() =>
			{
				UIView.BeginAnimations(null);
				update();
			});
		}

		void showMsg(string title, string message, object a, object b, object c, object d)
		{
			InvokeOnMainThread(() => new UIAlertView(title, message, null, "OK").Show());
		}
	}
}
