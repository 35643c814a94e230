// Stand-in for UIKit's alerts (UIAlertController and the older UIAlertView): shown over the screen with their title, message, fields and numbered buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;

namespace UIKit
{
	public class UIAlertAction : NSObject
	{
		public static UIAlertAction Create(string title, UIAlertActionStyle style, Action<UIAlertAction> handler)
			=> new UIAlertAction { Title = title, Style = style, Handler = handler };
		public string Title { get; private set; }
		public UIAlertActionStyle Style { get; private set; }
		public bool Enabled { get; set; } = true;
		internal Action<UIAlertAction> Handler;
	}

	public class UIAlertController : UIViewController
	{
		readonly List<UIAlertAction> actions = new List<UIAlertAction>();
		readonly List<UITextField> fields = new List<UITextField>();
		public UIAlertController() { ModalInPresentation = true; } // answered by its buttons only
		public static UIAlertController Create(string title, string message, UIAlertControllerStyle preferredStyle)
			=> new UIAlertController { Title = title, Message = message, PreferredStyle = preferredStyle };
		public string Message { get; set; }
		public UIAlertControllerStyle PreferredStyle { get; private set; }
		public UIAlertAction[] Actions => actions.ToArray();
		public UITextField[] TextFields => fields.ToArray();
		public UIAlertAction PreferredAction { get; set; }
		public void AddAction(UIAlertAction action) => actions.Add(action);
		/// <summary>
		/// Fields are added under any preferred style here, while UIKit throws when a text field is
		/// added to an action-sheet controller.
		/// </summary>
		public void AddTextField(Action<UITextField> configurationHandler)
		{
			var f = new UITextField();
			configurationHandler?.Invoke(f);
			fields.Add(f);
		}
		internal override void Render(Screen s)
		{
			s.Line("** " + (Title ?? "") + " **");
			s.Line(Message);
			foreach (var f in fields) f.Render(s);
			RenderContent(s);
			foreach (var a in actions)
			{
				var action = a;
				s.Touch(a.Title, a.Enabled ? () => DismissViewController(true, () => action.Handler?.Invoke(action)) : (Action)null);
			}
		}
		internal override void RenderContent(Screen s) { foreach (var v in View.Subviews) if (!v.Hidden) v.Render(s); }
	}

	public class UIButtonEventArgs : EventArgs
	{
		public UIButtonEventArgs(nint buttonIndex) { ButtonIndex = buttonIndex; }
		public nint ButtonIndex { get; }
	}

	public class UIAlertViewDelegate : NSObject
	{
		public virtual void Clicked(UIAlertView alertview, nint buttonIndex) { }
		public virtual void Dismissed(UIAlertView alertView, nint buttonIndex) { }
		public virtual void Canceled(UIAlertView alertView) { }
	}

	/// <summary>The older alert: shown over the screen by Show, gone after a button is tapped.</summary>
	public class UIAlertView : UIView
	{
		readonly List<string> buttons = new List<string>();
		readonly UITextField[] fields = { new UITextField(), new UITextField() };
		UIViewController host;
		public UIAlertView() { }
		public UIAlertView(string title, string message, UIAlertViewDelegate del, string cancelButtonTitle, params string[] otherButtons)
		{
			Title = title;
			Message = message;
			Delegate = del;
			if (cancelButtonTitle != null) { CancelButtonIndex = 0; buttons.Add(cancelButtonTitle); }
			if (otherButtons != null) buttons.AddRange(otherButtons.Where(b => b != null));
		}
		public string Title { get; set; }
		public string Message { get; set; }
		public UIAlertViewDelegate Delegate { get; set; }
		public UIAlertViewStyle AlertViewStyle { get; set; }
		public nint CancelButtonIndex { get; set; } = -1;
		public nint ButtonCount => buttons.Count;
		public bool Visible => host != null;
		public event EventHandler<UIButtonEventArgs> Clicked;
		public event EventHandler<UIButtonEventArgs> Dismissed;
		public event EventHandler Canceled;
		public nint AddButton(string title) { buttons.Add(title); return buttons.Count - 1; }
		public string ButtonTitle(nint index) => index >= 0 && index < buttons.Count ? buttons[(int)index] : null;
		/// <summary>
		/// Both fields are returned whatever the AlertViewStyle, while UIKit throws for an index
		/// the style does not show, such as any index under Default.
		/// </summary>
		public UITextField GetTextField(nint index) => fields[(int)index];
		public void Show()
		{
			if (host != null) return;
			host = new AlertHost(this);
			var window = UIApplication.SharedApplication.KeyWindow;
			(window.Presented.LastOrDefault() ?? window.RootViewController).PresentViewController(host, true, null);
		}
		public void DismissWithClickedButtonIndex(nint index, bool animated)
		{
			var h = host;
			host = null;
			h?.DismissAlone();
			Delegate?.Dismissed(this, index);
			Dismissed?.Invoke(this, new UIButtonEventArgs(index));
		}
		void Click(int index)
		{
			var h = host; host = null; h?.DismissAlone(); // gone before its handlers run, as on iOS
			Delegate?.Clicked(this, index);
			Clicked?.Invoke(this, new UIButtonEventArgs(index));
			DismissWithClickedButtonIndex(index, true);
		}

		class AlertHost : UIViewController
		{
			readonly UIAlertView alert;
			public AlertHost(UIAlertView alert) { this.alert = alert; ModalInPresentation = true; }
			internal override void Render(Screen s)
			{
				s.Line("** " + (alert.Title ?? "") + " **");
				s.Line(alert.Message);
				if (alert.AlertViewStyle == UIAlertViewStyle.PlainTextInput || alert.AlertViewStyle == UIAlertViewStyle.SecureTextInput)
					alert.fields[0].Render(s);
				else if (alert.AlertViewStyle == UIAlertViewStyle.LoginAndPasswordInput)
					foreach (var f in alert.fields) f.Render(s);
				for (int i = 0; i < alert.buttons.Count; i++)
				{
					var index = i;
					s.Touch(alert.buttons[i], () => alert.Click(index));
				}
			}
		}
	}

	public class UIActionSheet : UIView
	{
		readonly UIAlertView inner;
		public UIActionSheet(string title) { inner = new UIAlertView(title, null, null, null); inner.Clicked += (s, e) => Clicked?.Invoke(this, e); }
		public nint AddButton(string title) => inner.AddButton(title);
		public nint CancelButtonIndex { get => inner.CancelButtonIndex; set => inner.CancelButtonIndex = value; }
		public event EventHandler<UIButtonEventArgs> Clicked;
		/// <summary>
		/// The view and bar item are ignored: the sheet is shown as an alert over the topmost
		/// presented controller, not anchored to them as in UIKit.
		/// </summary>
		public void ShowInView(UIView view) => inner.Show();
		public void ShowFrom(UIBarButtonItem item, bool animated) => inner.Show();
	}
}
