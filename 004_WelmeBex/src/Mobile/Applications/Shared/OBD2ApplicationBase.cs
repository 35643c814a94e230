using UIKit;

namespace WelmeBex.Mobile.Applications.Shared
{
	/// <summary>
	/// What the whole app shares, whatever its platform.
	/// </summary>
	public class SharedApplicationBase
	{
	}

	/// <summary>
	/// The OBD-II application: its settings and where it shows its screens.
	/// </summary>
	public class OBD2ApplicationBase : SharedApplicationBase
	{
		public static OBD2ApplicationBase Instance { get; } = new OBD2ApplicationBase();

		public bool UserInterfaceIdiomIsPhone => UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Phone;

		public UINavigationController NavigationController => App.Instance.NavigationController;
	}
}
