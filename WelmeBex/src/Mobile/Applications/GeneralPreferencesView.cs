/*
 * Shows the general preferences page, whose rows come from GeneralPreferencesHandlers. On save, it
 * passes the emulator device type to the handlers and then has GlobalSettingsManager adjust to the
 * changed preferences.
 */
using Foundation;
using UIKit;

using MonoTouch.Dialog;
using WelmeBex.OBD2;
using WelmeBex.Device;

namespace WelmeBex.Mobile.Applications
{
  public class GeneralPreferencesView : BasePreferencesView
  {
    public GeneralPreferencesView()
      : base()
    {
    }

    public override void SavePreferences()
    {
      CommDeviceParameters.CommDeviceType deviceType = CommDeviceParameters.CommDeviceType.Emulator;
      GeneralPreferencesHandlers.SavePreferences(deviceType);
      GlobalSettingsManager.AdjustForPreferenceChanges();
    }

    protected override RootElement CreatePreferencesRoot()
    {
      return GeneralPreferencesHandlers.CreateRoot();
    }
  }
}
