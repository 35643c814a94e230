/*
 * Shows a fixed-size alert with a cancel button, an optional second button and, while
 * DisplayNextTime is true, a "do not show again" switch. The callbacks are set through write-only
 * properties. Each button's handler reads its field when tapped, so a callback set after Show
 * still runs. Toggling the switch updates DisplayNextTime right away, so callers can read it after
 * the alert closes to decide whether to show it again.
 */
using System;
using UIKit;
using WelmeBex.Mobile.Applications;
using CoreGraphics;
using WelmeBex.Shared.Application.MobileApplication;
using WelmeBex.Shared.Application;

namespace WelmeBex.Mobile.Applications
{
	public class WarningDialog
	{
		UISwitch doNotDisplayAgainSwitch;
		string message;
		string negativeButtonTitle;
		string positiveButtonTitle;
		Action negativeButtonAction;
		Action positiveButtonAction;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WarningDialog (string message) : this (message, Localizations.General.Cancel, null)
		{
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WarningDialog (string message, string negativeButtonTitle) : this (message, negativeButtonTitle, null)
		{
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WarningDialog (string message, string negativeButtonTitle, string positiveButtonTitle)
		{
			this.message = message;
			this.negativeButtonTitle = negativeButtonTitle;
			this.positiveButtonTitle = positiveButtonTitle;
			// DisplayNextTime starts true, so the first Show includes the switch unless the caller
			// hides it.
			DisplayNextTime = true;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Show (UIViewController parentController, bool hideDoNotShowAgainOption = false)
		{
			var alert = UIAlertController.Create (ApplicationStatusHelper.BundleDisplayName, message, UIAlertControllerStyle.Alert);
			
			alert.AddAction(UIAlertAction.Create(negativeButtonTitle, UIAlertActionStyle.Cancel, (x) => { 
				if (negativeButtonAction != null)
					negativeButtonAction.Invoke();
			}));

			// With no positive title, the alert has only the cancel button, and buttonCount below
			// is 1.
			if (positiveButtonTitle != null)
			{
				alert.AddAction(UIAlertAction.Create(positiveButtonTitle, UIAlertActionStyle.Default, (x) => { 
					if (positiveButtonAction != null)
						positiveButtonAction.Invoke();
				}));
			}

			// make contstraints manually to prevent auto-width resizing.
			const int width = 285;
			const int buttonHeight = 50;
			const int switchHeight = 35;

			// Height examples: two buttons with the switch give 50*2+35 = 135, and one button
			// without it gives 50.
			var buttonCount = positiveButtonTitle == null ? 1 : 2;

			var view = alert.View;
			view.AddConstraint (NSLayoutConstraint.Create (view, NSLayoutAttribute.Width, NSLayoutRelation.Equal, null, NSLayoutAttribute.NoAttribute, 1.0f, width));
			// The switch row is reserved only when the switch is shown below.
			view.AddConstraint (NSLayoutConstraint.Create (view, NSLayoutAttribute.Height, NSLayoutRelation.Equal, null, NSLayoutAttribute.NoAttribute, 1.0f, DisplayNextTime && !hideDoNotShowAgainOption ? (buttonHeight * buttonCount + switchHeight) : (buttonHeight * buttonCount)));
			
			// Once the switch is turned on, DisplayNextTime becomes false, so a later Show on the
			// same instance omits the switch and its height.
			if (DisplayNextTime && !hideDoNotShowAgainOption)
			{
				doNotDisplayAgainSwitch = new UISwitch ();
				// Off means keep showing, which matches DisplayNextTime starting true.
				doNotDisplayAgainSwitch.On = false;
				doNotDisplayAgainSwitch.TranslatesAutoresizingMaskIntoConstraints = false;
				// The event args are passed as null, because the handler only checks which control
				// sent the event.
				doNotDisplayAgainSwitch.ValueChanged += (sender, e) => handleAlertButtonClicked (sender, null);

				var label = new UILabel ();
				label.Text = WelmeBex.Mobile.Applications.Localizations.ScreenEmail.DoNotShowAgain;
				label.Font = UI.DefaultFontOfSize (17);
				label.TranslatesAutoresizingMaskIntoConstraints = false;
				label.SizeToFit ();

				view.AddSubview(doNotDisplayAgainSwitch);
				view.AddSubview(label);
				
				// The switch sits 10 points below the alert's top, and its right edge is 15 points
				// left of the label.
				view.AddConstraint(NSLayoutConstraint.Create(doNotDisplayAgainSwitch, NSLayoutAttribute.Top, NSLayoutRelation.Equal, view, NSLayoutAttribute.Top, 1, 10));
				view.AddConstraint(NSLayoutConstraint.Create(doNotDisplayAgainSwitch, NSLayoutAttribute.Right, NSLayoutRelation.Equal, label, NSLayoutAttribute.Left, 1, -15));
				
				view.AddConstraint(NSLayoutConstraint.Create(label, NSLayoutAttribute.CenterY, NSLayoutRelation.Equal, doNotDisplayAgainSwitch, NSLayoutAttribute.CenterY, 1, 0));
				// The label is centred 25 points right of the alert's centre, which leaves room
				// for the switch on its left.
				view.AddConstraint(NSLayoutConstraint.Create(label, NSLayoutAttribute.CenterX, NSLayoutRelation.Equal, view, NSLayoutAttribute.CenterX, 1, 25));				
			}

			parentController.PresentViewController (alert, true, null);
		}

		/// <summary>
		/// Write-only; the alert reads the field at tap time, and a null value makes the button
		/// only dismiss the alert.
		/// </summary>
		public Action NegativeButtonAction
		{
			set { negativeButtonAction = value; }
		}

		public Action PositiveButtonAction
		{
			set { positiveButtonAction = value; }
		}

		/// <summary>
		/// Only the switch handler changes this value after construction.
		/// </summary>
		public bool DisplayNextTime { get; private set; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void handleAlertButtonClicked (object sender, UIButtonEventArgs e)
		{
			// Turning the switch on sets this to false, and turning it off sets it back to true,
			// whichever button is pressed afterwards.
			if (sender == doNotDisplayAgainSwitch)
				DisplayNextTime = !doNotDisplayAgainSwitch.On;
		}
	}
}
