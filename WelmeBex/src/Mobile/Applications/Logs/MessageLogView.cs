/*
 * Shows the message log of the most recent displayable vehicle as a dialog, rebuilt each time the
 * view appears and on pull-to-refresh. An action button prompts for a problem description and
 * emails the log files. While sending, network activity is shown until the app raises
 * DebugInfoSent, and the log is then cleared. Logger changes are saved whenever the view goes
 * away.
 */
using System;

using UIKit;
using MessageUI;
using WelmeBex.Utilities;

namespace WelmeBex.Mobile.Applications.Logs
{
    public class MessageLogView : BaseDialogViewController
    {
        #region Methods

        public override void ViewDidLoad()
        {
            NavigationItem.Title = "Messages";
            base.ViewDidLoad();
        }

        public override void ViewDidAppear(Boolean animated)
        {
            base.ViewDidAppear(animated);

            DialogCommonUIElements.AnalyticsReportScreen(this);

            SubscribePullToRefresh();

            // A new action button is created on every appearance and replaces the previous one.
            UIBarButtonItem menuButtonItem = new UIBarButtonItem(UIBarButtonSystemItem.Action, HandleMenuButtonClicked);
            NavigationItem.RightBarButtonItem = menuButtonItem;

            // Nothing is shown until a displayable vehicle exists; a null vehicle leaves the
            // current root in place.
            this.InvokeOnMainThread(RefreshData);
        }

        public override void ViewWillDisappear(Boolean animated)
        {
            base.ViewWillDisappear(animated);
            // Saving runs after the base call, on every departure from the screen.
            Logger.SaveChanges();
        }

        void RefreshData()
        {
            var vehicle = MostRecentDisplayableVehicle;
            if (vehicle != null)
            {
                // The root is replaced whole by the element the vehicle's graph view builds, so
                // earlier rows are not kept.
                Root = vehicle.MessageLogGraphView.CreateMainElement(vehicle);
            }
        }

        void promptAndSendDebugInformation()
        {
            var alert = UIAlertController.Create("Send Debug Information", "Describe the problem:", UIAlertControllerStyle.Alert);
            alert.AddTextField(field => field.Placeholder = "Problem");
            alert.AddAction(UIAlertAction.Create("Cancel", UIAlertActionStyle.Cancel, null));
            // The description is read from the single text field when Send is tapped, not when the
            // alert is built.
            alert.AddAction(UIAlertAction.Create("Send", UIAlertActionStyle.Default, a => sendDebugInformation(alert.TextFields[0].Text)));
            this.InvokeOnMainThread(() => PresentViewController(alert, true, null));
        }

        void sendDebugInformation(string problemDescription)
        {
            StatusBar.ShowNetworkActivity();

                var app = Application.Singleton;

                // The handler removes itself, so none piles up over repeated sends.
                EventHandler<MFComposeResultEventArgs> whenDebugInfoIsSent = null;
                whenDebugInfoIsSent = (sent, er) =>
                {
                    StatusBar.HideNetworkActivity();
                    app.DebugInfoSent -= whenDebugInfoIsSent;
                };

                app.DebugInfoSent += whenDebugInfoIsSent; 

                app.SendEmailWithAttachedLogFiles(problemDescription, null);

                // A failure while logging or clearing is logged as an error instead of being
                // thrown out of the send.
                try {
                    Logger.Log("Debug Information Sent", Logger.LogItemType.UserActivityComplete);
                    // The log is cleared once the send call returns, without waiting for the
                    // compose result.
                    Logger.ClearLog();
                } catch(Exception e) { Logger.Log(e.Message, Logger.LogItemType.Error); }
        }

        protected void SubscribePullToRefresh()
        {
            // Removing before adding keeps exactly one subscription, because ViewDidAppear calls
            // this on every appearance.
            RefreshRequested -= HandleRefreshRequested;
            RefreshRequested += HandleRefreshRequested;
        }

        void HandleRefreshRequested(Object sender, EventArgs e)
        {
            RefreshData();
            // ReloadComplete ends the pull-to-refresh state once the root has been rebuilt.
            ReloadComplete();
        }

        #endregion

        #region Event handlers

        void HandleMenuButtonClicked(Object sender, EventArgs e)
        {
            promptAndSendDebugInformation();
        }

        #endregion
    }
}
