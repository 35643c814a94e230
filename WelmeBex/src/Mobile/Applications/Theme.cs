using CoreGraphics;
using UIKit;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// The current look: light, with the menu's highlight colour.
	/// </summary>
	public static class Theme
	{
		public static CGColor HighlightColor => UIColor.FromRGB(0x22, 0xAB, 0xDB).CGColor;

		public static bool CurrentThemeIsDark => false;

		/// <summary>
		/// Decorates screens when a theme asks for it; the light theme has none.
		/// </summary>
		public static IViewDecorator ViewDecorator => null;
	}

	public interface IViewDecorator
	{
		bool CustomSeparatorColorEnabled { get; }
		void Decorate(UIViewController controller);
	}
}
