using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications
{
  /// <summary>
  /// The settings' main menu, which a preference page's menu button returns to; its Connect row
  /// connects.
  /// </summary>
  public class MainMenuView : SettingsViewController
  {
    public MainMenuView()
    {
      ConnectClicked += (sender, e) => { if (OBD2Device.Current.State == ConnectionStatus.Disconnected) OBD2Device.BeginReceivingData(); };
    }
  }
}
