// Stand-in for MessageUI's mail composer: a screen with its recipients, subject, body and attachment names, whose Send reports the mail sent.
using System;
using System.Collections.Generic;
using Foundation;
using UIKit;

namespace MessageUI
{
	public enum MFMailComposeResult { Cancelled, Saved, Sent, Failed }

	public class MFComposeResultEventArgs : EventArgs
	{
		public MFComposeResultEventArgs(MFMailComposeViewController controller, MFMailComposeResult result, NSError error) { Controller = controller; Result = result; Error = error; }
		public MFMailComposeViewController Controller { get; }
		public MFMailComposeResult Result { get; }
		public NSError Error { get; }
	}

	public class MFMailComposeViewController : UIViewController
	{
		readonly List<string> recipients = new List<string>();
		readonly List<string> attachments = new List<string>();
		string subject, body;

		/// <summary>
		/// Always true here; MessageUI gives false when no mail account is set up.
		/// </summary>
		public static bool CanSendMail => true;
		public event EventHandler<MFComposeResultEventArgs> Finished;
		public void SetToRecipients(string[] toRecipients) { recipients.Clear(); recipients.AddRange(toRecipients ?? new string[0]); }
		public void SetSubject(string subject) => this.subject = subject;
		/// <summary>
		/// isHtml is ignored here, unlike MessageUI, which renders the body as HTML.
		/// </summary>
		public void SetMessageBody(string body, bool isHtml) => this.body = body;
		public void AddAttachmentData(NSData attachment, string mimeType, string fileName) => attachments.Add(fileName);

		internal override void Render(Screen s)
		{
			s.Line("== Mail ==");
			s.Line("To: " + string.Join(", ", recipients));
			s.Line("Subject: " + subject);
			s.Line(body);
			foreach (var a in attachments) s.Line("Attachment: " + a);
			s.Touch("Cancel", () => Finish(MFMailComposeResult.Cancelled));
			s.Touch("Send", () => { Screen.Notice("mail sent: " + subject); Finish(MFMailComposeResult.Sent); });
		}

		void Finish(MFMailComposeResult result) => Finished?.Invoke(this, new MFComposeResultEventArgs(this, result, null));
	}
}
