using WelmeBex.Mobile.Applications.Components;

namespace WelmeBex.Mobile.Applications.Comm
{
  /// <summary>
  /// A mail with the communications log in its body; it closes when sent or cancelled.
  /// </summary>
  internal static class CommunicationsLogMail
  {
    public static EmailViewController Create()
    {
      var mail = new EmailViewController();
      mail.SetSubject("Communications Log");
      lock (CommunicationsLog.Entries) mail.SetMessageBody(string.Join("\n", CommunicationsLog.Entries), false);
      mail.Finished += (sender, e) => mail.DismissViewController(true, null);
      return mail;
    }
  }
}
