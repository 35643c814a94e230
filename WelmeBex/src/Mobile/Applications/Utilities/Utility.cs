using UIKit;

namespace WelmeBex.Mobile.Applications.Utilities
{
	public static class Utility
	{
		/// <summary>
		/// A picture of the bundle by its name.
		/// </summary>
		public static UIImage GetImage(string name) => UIImage.FromBundle("Images/" + name + ".png");
	}
}
