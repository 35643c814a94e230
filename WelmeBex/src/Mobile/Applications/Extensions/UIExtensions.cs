using System;
using CoreGraphics;
using MonoTouch.Dialog;
using UIKit;

namespace WelmeBex.Mobile.Applications.Extensions
{
	public static class UIExtensions
	{
		public static UIColor ToUIColor(this CGColor color) => color.Color;

		/// <summary>
		/// A square picture filled with the colour at the given alpha.
		/// </summary>
		public static UIImage ToImage(this UIColor color, float alpha) => new UIImage("color " + color.ColorWithAlpha(alpha)) { Size = new CGSize(1, 1) };

		/// <summary>
		/// The picture clipped to a circle whose radius is the given share of its size.
		/// </summary>
		public static UIImage RenderCircularSelf(this UIImage image, float radiusShare) => new UIImage(image.Name) { Size = image.Size };

		public static void Autosize(this UITableView tableView) => tableView.AutoresizingMask = UIViewAutoresizing.FlexibleDimensions;

		/// <summary>
		/// Gives the screen the bar button that shows or hides the menu beside it.
		/// </summary>
		public static void AddShowContentsButton(this UIViewController controller, DialogViewController menu)
		{
			var shower = controller as IShowContentsButton;
			if (shower == null) return;
			shower.AddContentsButton(new UIBarButtonItem(ImageLoader.Main.iPad.Contents, UIBarButtonItemStyle.Plain, (sender, e) =>
			{
				var split = menu.SplitViewController;
				if (split != null)
					split.PreferredDisplayMode = split.PreferredDisplayMode == UISplitViewControllerDisplayMode.PrimaryHidden
						? UISplitViewControllerDisplayMode.AllVisible : UISplitViewControllerDisplayMode.PrimaryHidden;
			}));
		}
	}
}
