using System;
using System.Collections.Generic;
using UIKit;
using WelmeBex.Utilities;

namespace WelmeBex.Mobile.Applications
{
	public static class ExceptionMessageBox
	{
		/// <summary>
		/// Shows the message with an OK button; the exception, if any, goes to the log.
		/// </summary>
		public static void Show(string title, string message, Exception ex, UIAlertViewStyle style)
		{
			if (ex != null) Logger.Log(title + ": " + ex, Logger.LogItemType.Error);
			new UIAlertView(title, message, null, "OK") { AlertViewStyle = style }.Show();
		}
	}

	/// <summary>
	/// A message that goes by itself after two seconds.
	/// </summary>
	public class ToastDialog
	{
		private readonly UIAlertView alert;

		public ToastDialog(string title, string message)
		{
			alert = new UIAlertView(title, message, null, null);
		}

		public void Show()
		{
			alert.Show();
			App.InvokeOnMainThreadDelayed(2000, () => alert.DismissWithClickedButtonIndex(0, true));
		}
	}

	/// <summary>
	/// An alert whose buttons each run their own action.
	/// </summary>
	public class CRAlertView : UIAlertView
	{
		private readonly Dictionary<nint, Action<int>> actions = new Dictionary<nint, Action<int>>();

		public CRAlertView(string title, string message, string[] buttons, UIAlertViewStyle style) : base(title, message, null, null, buttons)
		{
			AlertViewStyle = style;
			Clicked += (sender, e) => { if (actions.ContainsKey(e.ButtonIndex)) actions[e.ButtonIndex]((int)e.ButtonIndex); };
		}

		public nint DestructiveButtonIndex { get; set; }

		public void AddButton(string title, Action<int> action)
		{
			actions[AddButton(title)] = action;
		}
	}
}
