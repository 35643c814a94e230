using MonoTouch.Dialog;
using UIKit;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.Mobile.Applications.Controllers;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// The menu's Monitor screen. The menu shows only its Root, in a controller of its own: the row
	/// there pushes the tab bar of the monitor screens, with the contents button the menu gave.
	/// </summary>
	public class Monitors_View : BaseDialogViewController, IShowContentsButton
	{
		private UIBarButtonItem contentsButton;

		public override void ViewDidLoad()
		{
			base.ViewDidLoad();
			Root = new RootElement(Strings.Monitor) {
				new Section {
					new RootElement(string.Join(", ", Strings.MonitorTests, Strings.OxygenSensors, Strings.OnBoardTests, Strings.VehicleInformation), root =>
					{
						var tabs = new MonitorsViewController();
						if (contentsButton != null) tabs.AddContentsButton(contentsButton);
						return tabs;
					})
				}
			};
		}

		public void AddContentsButton(UIBarButtonItem button)
		{
			contentsButton = button;
		}

		public void RemoveContentsButton()
		{
			contentsButton = null;
		}
	}
}
