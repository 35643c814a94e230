using System;

using UIKit;
using MessageUI;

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

            UIBarButtonItem menuButtonItem = new UIBarButtonItem(UIBarButtonSystemItem.Action, HandleMenuButtonClicked);
            NavigationItem.RightBarButtonItem = menuButtonItem;

            // Nothing is shown until a displayable vehicle exists; a null vehicle leaves the
            // current root in place.
            this.InvokeOnMainThread(RefreshData);
        }

        public override void ViewWillDisappear(Boolean animated)
        {
            base.ViewWillDisappear(animated);
            Logger.SaveChanges();
        }

        void RefreshData()
        {
            var vehicle = MostRecentDisplayableVehicle;
            if (vehicle != null)
            {
                Root = vehicle.MessageLogGraphView.CreateMainElement(vehicle);
            }
        }

        void promptAndSendDebugInformation()
        {
            this.InvokeOnMainThread(() => EmailComposer.ShowEmailComposer("Info", "Near Completion"));
        }

        void sendDebugInformation(string problemDescription)
        {
            StatusBar.ShowNetworkActivity();

                var app = Application.Singleton;

                // The handler is added on every send and never removed, so handlers pile up over
                // repeated sends.
                var whenDebugInfoIsSent = new EventHandler<MFComposeResultEventArgs>((sent, er) =>
                {
                    StatusBar.HideNetworkActivity();
                }); 

                app.DebugInfoSent += whenDebugInfoIsSent; 

                app.SendEmailWithAttachedLogFiles(problemDescription, null);

                try {
                    Logger.Log("Debug Information Sent", Logger.LogItemType.UserActivityComplete);
                    // The log is cleared once the send call returns, without waiting for the
                    // compose result.
                    Logger.ClearLog();
                } catch(Exception e) { Logger.Log(e.Message, Logger.LogItemType.Error); }
        }

        protected void SubscribePullToRefresh()
        {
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
