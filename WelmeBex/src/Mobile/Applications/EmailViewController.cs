/*
 * Declares a mail compose controller subclass adding no behaviour.
 */
using MessageUI;

namespace WelmeBex.Mobile.Applications
{
	public class EmailViewController : MFMailComposeViewController
	{
		public EmailViewController () : base ()
		{
		}
	}
}
