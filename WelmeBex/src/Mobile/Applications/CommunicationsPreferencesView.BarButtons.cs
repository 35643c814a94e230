using UIKit;
using WelmeBex.Mobile.Applications.Comm;
using WelmeBex.Mobile.Applications.Settings;

namespace WelmeBex.Mobile.Applications
{
  public partial class CommunicationsPreferencesView
  {
    const string EmailLog = "Email Log", CloudSync = "Cloud Sync Settings";

    /// <summary>
    /// A bar button that opens a mail with the communications log.
    /// </summary>
    void AddEmailSendMailComposeController()
    {
      addBarButton(new UIBarButtonItem(EmailLog, UIBarButtonItemStyle.Plain, (s, e) => PresentViewController(CommunicationsLogMail.Create(), true, null)));
    }

    void RemoveEmailSendMailComposeController() => removeBarButton(EmailLog);

    /// <summary>
    /// A bar button that leads to the Cloud Sync Settings, where Dropbox is linked.
    /// </summary>
    void AddDropboxConnectController()
    {
      addBarButton(new UIBarButtonItem(CloudSync, UIBarButtonItemStyle.Plain, (s, e) => ActivateController(new DropboxSettingsView())));
    }

    void RemoveDropboxConnectController() => removeBarButton(CloudSync);

    /// <summary>
    /// Communication errors are reported by the app delegate's alert, which needs no delegate from
    /// this page; there is nothing of the page's to drop when it leaves.
    /// </summary>
    void removeCommErrorAlertViewDelegate()
    {
    }
  }
}
