// Stand-in for BTProgressHUD (BigTed): a progress HUD over the screen with its status text, covering what is under it.
using UIKit;

namespace BigTed
{
	public class ProgressHUD
	{
		public enum MaskType { None, Clear, Black, Gradient }
	}

	public static class BTProgressHUD
	{
		static Hud hud;

		public static void Show(string status = null, float progress = -1, ProgressHUD.MaskType maskType = ProgressHUD.MaskType.None)
		{
			if (hud == null) UIApplication.SharedApplication.KeyWindow.RootViewController.PresentViewController(hud = new Hud(), false, null);
			hud.Status = status;
		}

		public static void ShowContinuousProgress(string status) => Show(status);

		public static void SetStatus(string status)
		{
			if (hud != null) hud.Status = status;
		}

		public static void Dismiss()
		{
			hud?.DismissViewController(false, null);
			hud = null;
		}

		class Hud : UIViewController
		{
			public string Status;
			internal override void Render(Screen s) => s.Line("(( " + Status + " ))");
		}
	}
}
