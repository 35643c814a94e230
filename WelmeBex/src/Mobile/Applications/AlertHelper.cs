/*
 * Shows the app's dialogs through UIAlertView and decides which single startup prompt appears.
 * ShowStartupDialogs picks, in order, the license agreement, the anonymous statistics choice, or
 * the like-this-app question. That question leads either to the rate-me screen or to the email
 * feedback client. Button callbacks are routed by button index through UIAlertViewClickedWrapper,
 * which subscribes to the alert's Clicked event and removes itself after the first click. The
 * dismissed wrapper does the same for Dismissed. Each alert is built and shown inside its own
 * NSAutoreleasePool.
 */
using System;

using Foundation;
using UIKit;

using WelmeBex.Mobile.Applications.Shared;
using ObjCRuntime;

namespace WelmeBex.Mobile.Applications
{
    public static class AlertHelper
    {
        /// <summary>
        /// Set on the first call to ShowStartupDialogs and never cleared, so that method shows a
        /// prompt at most once per process run.
        /// </summary>
        static bool startupDialogsShown;
        /// <summary>
        /// Set by ShowRateMeDialog before presenting, so the rate-me screen is shown at most once
        /// per run, however often the user says they like the app.
        /// </summary>
        static bool rateMeDialogShown;

        /// <summary>
        /// Shows at most one prompt per call, and the first match wins. It shows the license when
        /// the stored version differs from LicenseAgreementVersion. Otherwise it shows the
        /// statistics question if no choice has been made. Otherwise it shows the like-this-app
        /// question when settings say a rating prompt is due.
        /// </summary>
        public static void ShowStartupDialogs(UIViewController controller)
        {
            if (startupDialogsShown)
                return;

            // Set before any check, so even a call that ends up showing nothing counts as the one
            // allowed call.
            startupDialogsShown = true;

            if (!LicenseHelper.DidAcceptLicenseAgreement)
            {
                var licenseController = new LicenseViewController();
                // Presented with a one-second delay through PresentViewControllerDelayed rather
                // than immediately.
                controller.PresentViewControllerDelayed(licenseController, true);
                // Because the flag is already set, the later prompts are not reached again by this
                // method during this run.
                return;
            }

            if (false == AnonymousStatisticsHelper.UserHasChosenOptInOrOptOut)
            {
                ShowAnonymousStatisticsOptOutDialog ();
                return;
            }

            if (!OBD2ApplicationBase.Instance.Settings.ShouldPromptForAppRatingNow)
                return;

            AskUserIfTheyLikeThisApp();
        }

        public static void ShowSimpleAlert(string title, string message, string cancelButtonText)
        {
            using (new NSAutoreleasePool())
            {
                // The null delegate and null extra-button argument leave a single cancel button,
                // and no click handler is attached.
                UIAlertView alert = new UIAlertView(title, message, null, cancelButtonText, null);
                alert.Show();
            }
        }

        public static void ShowSimpleAlert(string message, string cancelButtonText)
        {
            // Uses an empty title, so only the message and the button show.
            ShowSimpleAlert(String.Empty, message, cancelButtonText);
        }

        public static void ShowOkDialog(string title, string message, Action okClicked = null)
        {
            using (new NSAutoreleasePool())
            {
                UIAlertView alert = new UIAlertView(title, message, null, "OK", null);

                // Every click runs okClicked, because "OK" is the only button; a null callback is
                // skipped.
                alert.WrapClickedEvent((sender, e) =>
                {
                    if (okClicked != null)
                        okClicked();
                });

                alert.Show();
            }
        }

        public static void ShowThreeButtonDialog(string title, string message,
            string topButtonText, string cancelButtonText, string bottomButtonText,
            Action topButtonClicked, Action cancelButtonClicked, Action bottomButtonClicked)
        {
            using (new NSAutoreleasePool())
            {
                // UIAlertView puts the cancel button at index 0 and the other buttons from index 1
                // in the order given. The top button is therefore 1 and the bottom button 2, which
                // the handler below relies on.
                UIAlertView alert = new UIAlertView(title, message, null, cancelButtonText,
                    topButtonText, bottomButtonText);

                alert.WrapClickedEvent((sender, e) =>
                {
                    if (e.ButtonIndex == 0)
                    {
                        if (cancelButtonClicked != null)
                            cancelButtonClicked();
                    }

                    if (e.ButtonIndex == 1)
                    {
                        if (topButtonClicked != null)
                            topButtonClicked();
                    }

                    if (e.ButtonIndex == 2)
                    {
                        if (bottomButtonClicked != null)
                            bottomButtonClicked();
                    }
                });

                alert.Show();
            }
        }

        public static void ShowYesNoDialog(string title, string message, Action onYesClicked, Action onNoClicked)
        {
            using (new NSAutoreleasePool())
            {
                // "Yes" is passed as the cancel button, so it is index 0 and "No" is index 1;
                // reordering these arguments would swap the callbacks.
                UIAlertView alert = new UIAlertView(title, message, null, "Yes", "No");

                alert.WrapClickedEvent((sender, e) =>
                {
                    if (e.ButtonIndex == 0)
                    {
                        if (onYesClicked != null)
                            onYesClicked();
                    }

                    if (e.ButtonIndex == 1)
                    {
                        if (onNoClicked != null)
                            onNoClicked();
                    }
                });

                alert.Show();
            }
        }

        /// <summary>
        /// Fixes the buttons to "OK" as positive and "Cancel" as negative; cancelling calls
        /// nothing.
        /// </summary>
        public static void ShowOKCancelDialogWithTextInput(string title, string message, 
            string initialInputText, Action<string> onOKButtonClicked)
        {
            ShowTwoButtonDialogWithTextInput (title, message, "OK", "Cancel", initialInputText, 
                onOKButtonClicked);
        }

        public static void ShowTwoButtonDialogWithTextInput(string title, string message, string positiveButtonText, 
            string negativeButtonText, string initialInputText, Action<string> onPositiveButtonClicked, 
            Action onNegativeButtonClicked = null)
        {
            using (new NSAutoreleasePool ())
            {
                // The negative text is the cancel button at index 0, and the positive text is the
                // only other button at index 1.
                UIAlertView alert = new UIAlertView (
                    title,
                    message,
                    null,
                    negativeButtonText,
                    positiveButtonText);
                // Set before GetTextField(0), so the alert has a plain text field at index 0 to
                // return.
                alert.AlertViewStyle = UIAlertViewStyle.PlainTextInput;

                var textField = alert.GetTextField (0);
                textField.Text = initialInputText;

                // Index 1 passes the field's text as read at click time, including any edits the
                // user made. Any other index counts as negative.
                alert.WrapClickedEvent ((sender, e) =>
                {
                    if (e.ButtonIndex == 1)
                    {
                        if (onPositiveButtonClicked != null)
                            onPositiveButtonClicked (textField.Text);
                    }
                    else
                    {
                        if (onNegativeButtonClicked != null)
                            onNegativeButtonClicked ();
                    }
                });

                alert.Show ();
            }
        }

        static void AskUserIfTheyLikeThisApp()
        {
            ShowTwoButtonDialogWithTextInput (
                "Help Us Help You",
                $"Do you like {AppResources.ApplicationName}? Tell us below and we'll help make the app better for you.",
                "I like it!",
                "No, I don't",
                String.Empty,
                (feedback) => HandleUserDoesLikeThisApp(),
                () => HandleUserDoesntLikeThisApp ());
        }

        static void HandleUserDoesLikeThisApp()
        {
            ShowRateMeDialog ();
        }

        static void HandleUserDoesntLikeThisApp()
        {
            OpenEmailFeedbacklient();
        }

        /// <summary>
        /// Opens feedback email using the application's own email composer controller as the
        /// presenter.
        /// </summary>
        internal static void OpenEmailFeedbacklient()
        {
            OBD2ApplicationBase.Instance.OpenEmailFeedbackClient (OBD2ApplicationBase.Instance.EmailComposerViewController);
        }

        /// <summary>
        /// Presents the rate-me screen on the app's navigation controller, without animation and
        /// after the one-second delay.
        /// </summary>
        private static void ShowRateMeDialog()
        {
            if (true == rateMeDialogShown)
                return;

            rateMeDialogShown = true;

            var rateMeViewController = new RateMeViewController();
            OBD2ApplicationBase.Instance.NavigationController.PresentViewControllerDelayed(rateMeViewController, false);
        }

        /// <summary>
        /// Records the local current time as the last rating prompt in settings.
        /// </summary>
        internal static void SetLastRatingPromptDate()
        {
            OBD2ApplicationBase.Instance.Settings.LastRatingPromptDate = DateTime.Now;
        }

        /// <summary>
        /// "Yes" calls the opt-in and "No" calls the opt-out on AnonymousStatisticsHelper, through
        /// ShowYesNoDialog's index mapping.
        /// </summary>
        public static void ShowAnonymousStatisticsOptOutDialog()
        {
            string title = "Help Improve " + AppResources.ApplicationName;

            string info = "We would like to include an anonymous diagnostic report along with any feedback you provide, as it can help us identify compatibility issues.\n" +
               "Anonymous Statistics are 100% anonymous and do not include any information about your vehicle.\n\n" +
               "Include anonymous statistics with future feedback submissions?";

            ShowYesNoDialog(
                title,
                info,
                onYesClicked: () => { AnonymousStatisticsHelper.OptInToSharingAnonymousStatistics(); },
                onNoClicked: () => { AnonymousStatisticsHelper.OptOutFromSharingAnonymousStatistics(); }
            );
        }

        /// <summary>
        /// A native exception surfaced as MonoTouchException is not rethrown. It goes to the app
        /// logger, or to the console when no logger is set.
        /// </summary>
        public static void OpenApplicationUrl()
        {
            var url = OBD2ApplicationBase.Instance.ApplicationUpgradeUrl;

            try
            {
                UIApplication.SharedApplication.OpenUrl(url);
            }
            catch (MonoTouchException ex)
            {
                var logger = OBD2ApplicationBase.Instance.Logger;
                if (null != logger)
                {
                    logger.LogError(ex);
                }
                else
                {
                    Console.WriteLine("AlertHelper.OpenApplicationUrl: " + ex.ToString());
                }
            }
        }
    }

    /// <summary>
    /// Each Wrap creates an instance that stays reachable through the alert's Clicked subscription.
    /// On the first click it calls the handler and unsubscribes itself, so each wrapped handler
    /// runs at most once.
    /// </summary>
    public class UIAlertViewClickedWrapper
    {
        private readonly UIAlertView alertView;
        private readonly EventHandler<UIButtonEventArgs> clickedEventHandler;

        public static void Wrap(UIAlertView alertView, EventHandler<UIButtonEventArgs> clickedEventHandler)
        {
            new UIAlertViewClickedWrapper(alertView, clickedEventHandler);
        }

        private UIAlertViewClickedWrapper(UIAlertView alertView, EventHandler<UIButtonEventArgs> clickedEventHandler)
        {
            this.alertView = alertView;
            this.clickedEventHandler = clickedEventHandler;
            this.alertView.Clicked += AlertView_Clicked;
        }

        private void AlertView_Clicked(object sender, UIButtonEventArgs e)
        {
            if (clickedEventHandler != null)
                clickedEventHandler(sender, e);
            this.alertView.Clicked -= AlertView_Clicked;
        }
    }

    /// <summary>
    /// Works like the clicked wrapper but for the Dismissed event; it runs the handler once and
    /// then unsubscribes.
    /// </summary>
    public class UIAlertViewDismissedWrapper
    {
        private readonly UIAlertView alertView;
        private readonly EventHandler<UIButtonEventArgs> dismissedEventHandler;

        public static void Wrap(UIAlertView alertView, EventHandler<UIButtonEventArgs> dismissedEventHandler)
        {
            new UIAlertViewDismissedWrapper(alertView, dismissedEventHandler);
        }

        private UIAlertViewDismissedWrapper(UIAlertView alertView, EventHandler<UIButtonEventArgs> dismissedEventHandler)
        {
            this.alertView = alertView;
            this.dismissedEventHandler = dismissedEventHandler;
            this.alertView.Dismissed += AlertView_Dismissed;
        }

        private void AlertView_Dismissed(object sender, UIButtonEventArgs e)
        {
            if (dismissedEventHandler != null)
                dismissedEventHandler(sender, e);
            this.alertView.Dismissed -= AlertView_Dismissed;
        }
    }

    /// <summary>
    /// Lets callers write alert.WrapClickedEvent(handler), as the dialogs above do.
    /// </summary>
    public static class UIAlertViewClickedWrapperExtensions
    {
        public static void WrapClickedEvent(this UIAlertView alertView, EventHandler<UIButtonEventArgs> clickedEventHandler)
        {
            UIAlertViewClickedWrapper.Wrap(alertView, clickedEventHandler);
        }
    }

    /// <summary>
    /// Extension form of UIAlertViewDismissedWrapper.Wrap for a single-use Dismissed handler.
    /// </summary>
    public static class UIAlertViewDismissedWrapperExtensions
    {
        public static void WrapDismissedEvent(this UIAlertView alertView, EventHandler<UIButtonEventArgs> dismissedEventHandler)
        {
            UIAlertViewDismissedWrapper.Wrap(alertView, dismissedEventHandler);
        }
    }
}
