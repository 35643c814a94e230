using System;
using MonoTouch.Dialog;
using UIKit;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// A small dialog of buttons; Closed is raised once it has left the screen.
	/// </summary>
	public class UIButtonDialogViewController : DialogViewController
	{
		public UIButtonDialogViewController() : base(UITableViewStyle.Grouped, new RootElement(""))
		{
		}

		public event EventHandler Closed;

		public override void ViewDidDisappear(bool animated)
		{
			base.ViewDidDisappear(animated);
			if (Closed != null) Closed(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// A row that works as a button.
	/// </summary>
	public class UIButtonStringElement : StringElement
	{
		public UIButtonStringElement(string caption, EventHandler touchUpInside) : base(caption)
		{
			Tapped += () => touchUpInside(this, EventArgs.Empty);
		}
	}
}
