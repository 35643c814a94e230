/*
 * A dialog base class with OK and Cancel buttons in its navigation bar. Both buttons dismiss the
 * controller. Canceled records which one was used, and OK also runs the NextOrDoneClicked
 * callback. The network activity indicator is turned on when OK is pressed and when the view
 * disappears.
 */
using System;

using UIKit;

namespace WelmeBex.Mobile.Applications
{
    public class NextDialogViewController : BaseDialogViewController
    {
        #region Properties

        internal Action NextOrDoneClicked { get; set;}

        internal NextDialogViewController NextViewController {get; set;}

        internal bool Canceled { get; private set; }

        #endregion

        #region Methods

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();

            // Navigation bar buttons
            var rightButtonItem = new UIBarButtonItem("OK", UIBarButtonItemStyle.Done, HandleNextButtonClicked);
            NavigationItem.RightBarButtonItem = rightButtonItem;

            var leftButtonItem = new UIBarButtonItem("Cancel", UIBarButtonItemStyle.Done, HandleCancelButtonClicked);
            NavigationItem.LeftBarButtonItem = leftButtonItem;
        }

        public override void ViewDidAppear(Boolean animated)
        {
            base.ViewDidAppear(animated);

            DialogCommonUIElements.AnalyticsReportScreen(this);
        }

        public override void ViewWillDisappear(Boolean animated)
        {
            // Turned on each time the view goes away, whichever button closed it.
            StatusBar.ShowNetworkActivity();
            base.ViewWillDisappear(animated);
        }

        #endregion

        #region Event handler

        void HandleNextButtonClicked(Object sender, EventArgs e)
        {
            // Cleared on every OK, so a cancel from an earlier showing does not linger.
            Canceled = false;
            StatusBar.ShowNetworkActivity();
            // The dismissal starts before the callback, so the callback runs while the dialog is
            // closing.
            DismissViewController(true, null);

            if (NextOrDoneClicked != null)
            {
                NextOrDoneClicked();
            }
        }

        void HandleCancelButtonClicked(Object sender, EventArgs e)
        {
            Canceled = true;
            DismissViewController(true, null);
        }

        #endregion
    }
}
