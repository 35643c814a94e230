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
			var settings = Utilities.ApplicationMain.SettingsManager.Current;
			var button = new UIButton();
			button.SetTitle(settings.InterfaceCommunicationType.ToString(), UIControlState.Normal);
			settings.InterfaceCommunicationTypeChanged += (sender, e) => button.SetTitle(e.NewInterfaceCommunicationType.ToString(), UIControlState.Normal);
			button.TouchUpInside += (sender, e) => Prompt(Util.GetIndependentVisibleViewController());
			UIControl = button;
		}

		public UIControl UIControl { get; private set; }

		/// <summary>
		/// Asks for the interface type; once the dialog closes the choice is stored, then the app
		/// connects or shows the user's guide if the user asked for it.
		/// </summary>
		public void Prompt(UIViewController controller)
		{
			var selector = new CommunicatonTypeSelector();
			selector.Closed += (sender, e) =>
			{
				if (!selector.ShouldConnectOnClosing && !selector.ShouldShowHelpOnClosing) return;
				var settings = Utilities.ApplicationMain.SettingsManager.Current;
				if (settings.InterfaceCommunicationType != selector.SelectedCommunicationType)
					settings.InterfaceCommunicationType = selector.SelectedCommunicationType;
				if (selector.ShouldShowHelpOnClosing)
					UIApplication.SharedApplication.OpenUrl(new Foundation.NSUrl(Constants.ApplicationConstants.UsersGuide));
				else if (owner.ConnectionState == ConnectionStatus.Disconnected)
					OBD2Device.BeginReceivingData();
			};
			controller.PresentViewController(new UINavigationController(selector), true, null);
		}
	}
}
