/*
 * Shows the communications preferences page: CommunicationPreferencesHandlers builds its rows and
 * saves them, and the save runs when the base page is about to disappear. A menu button makes a
 * new main menu the only controller of the navigation stack. Each appearance attaches the email
 * compose and Dropbox connect controllers, and each disappearance detaches them and the comm error
 * alert delegate.
 */
using System;
using Foundation;
using UIKit;

using MonoTouch.Dialog;
using WelmeBex.OBD2;
using WelmeBex.Mobile.Applications.Comm;
using WelmeBex.Device;

namespace WelmeBex.Mobile.Applications
{
  public partial class CommunicationsPreferencesView : BasePreferencesView
  {
    public CommunicationsPreferencesView()
      : base()
    {
    }

    public override void ViewDidLoad()
    {
      base.ViewDidLoad();
      this.AddMenuButton(UIImage.FromFile(Internal.Resource.CommPref_menu__10287_png), HandleMenuButtonClicked);
    }

    public override void ViewDidAppear(bool animated)
    {
      // These are attached before the base call, which then adds the scan tool connection dialog.
      AddEmailSendMailComposeController();
      AddDropboxConnectController();
      base.ViewDidAppear(animated);
    }

    public override void ViewDidDisappear(bool animated)
    {
      RemoveEmailSendMailComposeController();
      RemoveDropboxConnectController();
      removeCommErrorAlertViewDelegate();
      base.ViewDidDisappear(animated);
    }

    public override void SavePreferences()
    {
      CommunicationPreferencesHandlers.Save();
    }

    protected override RootElement CreatePreferencesRoot()
    {
      return CommunicationPreferencesHandlers.CreateRoot();
    }

    void HandleMenuButtonClicked(object sender, EventArgs e)
    {
      SchedulePushRootControllerForTopPresentedController(new MainMenuView());
    }

    #region iOS5 comm interface

    void updateBluetoothLEDevices()
    {
    }

    #endregion
  }
}
