using UIKit;

namespace WelmeBex.Mobile.Applications
{
	public static class CatalogResources
	{
		public static string GetBackgroundPatternImage() => "Images/BackgroundPattern.png";

		public static string GetCatalogCategoryViewTitle() => "Catalog";
	}

	/// <summary>
	/// A view that shows a picture of the bundle behind a table.
	/// </summary>
	public class UIBackgroundImageView : UIView
	{
		public UIBackgroundImageView(string imagePath)
		{
			AddSubview(new UIImageView(UIImage.FromFile(imagePath)));
		}
	}
}
