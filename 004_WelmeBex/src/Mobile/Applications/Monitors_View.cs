using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications.Constants;

namespace WelmeBex.Mobile.Applications
{
	public class Monitors_View : BaseDialogViewController
	{
		public override void ViewDidLoad()
		{
			base.ViewDidLoad();
			Root = new RootElement(Strings.Monitor);
		}
	}
}
