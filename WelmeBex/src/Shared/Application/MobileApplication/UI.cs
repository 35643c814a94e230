/*
 * Gives the app's system font at a given size and its brand blue from the theme manager.
 */
using UIKit;

namespace WelmeBex.Shared.Application.MobileApplication
{
	/// <summary>
	/// The app's common look.
	/// </summary>
	public static class UI
	{
		public static UIFont DefaultFontOfSize(int size)
		{
			return UIFont.SystemFontOfSize(size);
		}

		public static UIColor OBDFusionBlue => WelmeBex.Mobile.Applications.ThemeManager.OBDFusionBlue;
	}
}
