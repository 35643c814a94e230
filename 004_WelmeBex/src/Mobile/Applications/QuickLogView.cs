using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications.Constants;

namespace WelmeBex.Mobile.Applications
{
	public class QuickLogView : BaseDialogViewController
	{
		public override void ViewDidLoad()
		{
			base.ViewDidLoad();
			Root = new RootElement(Strings.Quick_Log);
		}
	}
}
