// Stand-in for MessageUI's mail composer: a screen with its recipients, subject, body and attachment names, whose Send reports sent.
using System;
using System.Collections.Generic;
using Foundation;
using UIKit;

namespace MessageUI
{
	public enum MFMailComposeResult { Cancelled, Saved, Sent, Failed }

	public class MFComposeResultEventArgs : EventArgs
	{
		public MFComposeResultEventArgs(MFMailComposeViewController controller, MFMailComposeResult result, NSError error)
		{
			Controller = controller;
			Result = result;
			Error = error;
		}
		public MFMailComposeViewController Controller { get; }
		public MFMailComposeResult Result { get; }
		public NSError Error { get; }
	}

	public class MFMailComposeViewController : UIViewController
	{
		public static bool CanSendMail => true;
		public string[] ToRecipients { get; private set; } = new string[0];
		public string Subject { get; private set; }
		public string Body { get; private set; }
		public readonly List<string> AttachmentNames = new List<string>();
		public event EventHandler<MFComposeResultEventArgs> Finished;

		public void SetToRecipients(string[] recipients) => ToRecipients = recipients ?? new string[0];
		public void SetSubject(string subject) => Subject = subject;
		public void SetMessageBody(string body, bool isHtml) => Body = body;
		public void AddAttachmentData(NSData attachment, string mimeType, string fileName) => AttachmentNames.Add(fileName);

		void Finish(MFMailComposeResult result)
		{
			if (Finished != null) Finished(this, new MFComposeResultEventArgs(this, result, null));
			else DismissViewController(true, null);
		}

		internal override void Render(Screen s)
		{
			s.Line("** Mail **");
			s.Line("To: " + string.Join(", ", ToRecipients));
			s.Line("Subject: " + Subject);
			s.Line(Body);
			foreach (var a in AttachmentNames) s.Line("Attachment: " + a);
			s.Touch("Send", () => Finish(MFMailComposeResult.Sent));
			s.Touch("Cancel", () => Finish(MFMailComposeResult.Cancelled));
		}
	}
}
