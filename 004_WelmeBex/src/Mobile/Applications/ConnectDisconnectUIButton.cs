using UIKit;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// A bar button that shows whether the app is connecting, connected or not.
	/// </summary>
	public class ConnectDisconnectUIButton : UIButton
	{
		public ConnectDisconnectUIButton(bool connecting)
		{
			SetTitle(connecting ? Strings.Connecting : OBD2Device.Current.State == ConnectionStatus.Connected ? Strings.Connected : Strings.Connect, UIControlState.Normal);
		}
	}

	/// <summary>
	/// A toolbar button that shows which adapter hardware the app connects through.
	/// </summary>
	public class ConnectDisconnectSystemHardwareButton : UIButton
	{
		public ConnectDisconnectSystemHardwareButton()
		{
			SetTitle(Utilities.ApplicationMain.SettingsManager.Current.InterfaceCommunicationType.ToString(), UIControlState.Normal);
		}
	}

	/// <summary>
	/// Lets the user choose how the app talks to the adapter.
	/// </summary>
	public class InterfaceCommunicationTypeChooser
	{
		private readonly MainViewControlleriPad owner;

		public InterfaceCommunicationTypeChooser(MainViewControlleriPad owner)
		{
			this.owner = owner;
			var button = new UIButton();
			button.SetTitle(Utilities.ApplicationMain.SettingsManager.Current.InterfaceCommunicationType.ToString(), UIControlState.Normal);
			button.TouchUpInside += (sender, e) => Prompt(Util.GetIndependentVisibleViewController());
			UIControl = button;
		}

		public UIControl UIControl { get; private set; }

		public void Prompt(UIViewController controller)
		{
			throw new System.NotImplementedException();
		}
	}
}
