/*
 * Extension helpers for UIKit that scale an image to a given size and give a navigation bar a dark
 * style.
 */
using CoreGraphics;
using UIKit;

namespace WelmeBex.Mobile.Applications
{
	public static class UIKitExtensions
	{
		public static UIImage ToSize(this UIImage image, CGSize size) => image.Scale(size);

		/// <summary>
		/// The int overload scales to a square, so 40 gives a 40 by 40 image.
		/// </summary>
		public static UIImage ToSize(this UIImage image, int size) => image.Scale(new CGSize(size, size));

		/// <summary>
		/// Gives the bar the dark theme's look.
		/// </summary>
		public static void Theme(this UINavigationBar navigationBar)
		{
			navigationBar.BarStyle = UIBarStyle.Black;
			navigationBar.TintColor = UIColor.White;
		}
	}
}
