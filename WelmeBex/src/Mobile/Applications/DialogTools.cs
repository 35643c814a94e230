using System;
using System.Collections.Generic;
using Foundation;
using MonoTouch.Dialog;
using UIKit;
using WelmeBex.Mobile.Applications.LoggingAndReports;

namespace WelmeBex.Mobile.Applications
{
	public static class AlertTools
	{
		public static void DisplayAlert(string title, string message)
		{
			var alert = UIAlertController.Create(title, message, UIAlertControllerStyle.Alert);
			alert.AddAction(UIAlertAction.Create("OK", UIAlertActionStyle.Default, null));
			Util.GetIndependentVisibleViewController().PresentViewController(alert, true, null);
		}
	}

	public static class ErrorHandling
	{
		/// <summary>
		/// True when the operation may go on; otherwise the failure is shown.
		/// </summary>
		public static bool DisplayOperationErrorResult(UIViewController controller, OperationResult result)
		{
			if (result == OperationResult.Success || result == OperationResult.AlertedContinue) return true;
			AlertTools.DisplayAlert("Error", "The operation could not be completed.");
			return false;
		}
	}

	public static class FullScreenMessageDisplayHandler
	{
		/// <summary>
		/// A message with a button that leads on (running moreHandler) and one that closes it.
		/// </summary>
		public static void DisplayMessage(string title, string message, string moreButton, string cancelButton, Action moreHandler)
		{
			var alert = UIAlertController.Create(title, message, UIAlertControllerStyle.Alert);
			alert.AddAction(UIAlertAction.Create(moreButton, UIAlertActionStyle.Default, a => moreHandler()));
			alert.AddAction(UIAlertAction.Create(cancelButton, UIAlertActionStyle.Cancel, null));
			Util.GetIndependentVisibleViewController().PresentViewController(alert, true, null);
		}
	}

	public static class ReadDataAction
	{
		/// <summary>
		/// Runs the reading off the main thread; a failure is shown over the screen.
		/// </summary>
		public static void RunOnBackground(UIViewController controller, Action read)
		{
			NSObject.InvokeInBackground(() =>
			{
				try { read(); }
				catch (Exception e) { controller.InvokeOnMainThread(() => AlertTools.DisplayAlert("Error", WelmeBex.OBD2.DebugSupport.FormatException(e))); }
			});
		}
	}

	/// <summary>
	/// The accessory views of report rows.
	/// </summary>
	public static class AccessoryViews
	{
		public static UIView GetInformationAccessoryView() => new UIButton(UIButtonType.InfoLight);

		public static UIView GetSpinnerAccessoryView()
		{
			var spinner = new UIActivityIndicatorView(UIActivityIndicatorViewStyle.Gray);
			spinner.StartAnimating();
			return spinner;
		}

		public static UIViewController ErrorAccessoryView => new UIViewController { View = new UIImageView(ImageLoader.Views.DiagnosticReport.NotAvailable) };

		public static UIViewController CheckMarkAccessoryView => new UIViewController { View = new UIImageView(ImageLoader.Views.DiagnosticReport.Available) };
	}

	public class FooterView : UIView
	{
		public FooterView(string text)
		{
			AddSubview(new UILabel { Text = text, Lines = 0 });
		}
	}

	/// <summary>
	/// A radio group that keeps its elements.
	/// </summary>
	public class RadioSelectionGroup : RadioGroup
	{
		public RadioSelectionGroup(int selected) : base(selected) { }

		public List<RadioElement> Elements { get; } = new List<RadioElement>();
	}

	public static class UserPreferences
	{
		public static bool HidePreferredReportWarning => Preferences.GetPreference("HidePreferredReportWarning", "False") == "True";
	}

	public static class DateTimeExtensions
	{
		/// <summary>
		/// The date and time with the offset of the current time zone.
		/// </summary>
		public static string DateObjectToCompleteStringUsingCurrentTimeZone(this DateTime date) => date.ToString("yyyy-MM-dd HH:mm:ss zzz", System.Globalization.CultureInfo.InvariantCulture);
	}
}
