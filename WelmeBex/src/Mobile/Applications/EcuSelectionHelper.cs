using System;
using System.Threading;
using System.Timers;
using WelmeBex.OBD2;
using WelmeBex.Mobile.Applications.Shared;
using UIKit;
using CoreGraphics;
using Foundation;

namespace WelmeBex.Mobile.Applications
{
    /// <summary>
    /// Shows an ECU picker on the main thread and blocks the calling thread until the user confirms
    /// or declines a choice.
    /// </summary>
    class EcuSelectionHelper
    {
        ManualResetEvent mutex;
        SelectedECUEventArgs selectedEcuEventArgs;

        public EcuSelectionHelper(SelectedECUEventArgs eventArgs)
        {
            this.selectedEcuEventArgs = eventArgs;
        }

        /// <summary>
        /// Must not be called on the main thread, because the main thread has to show the picker
        /// while this thread waits.
        /// </summary>
        public void ShowSelectorAndWaitForResult(Func<UIViewController> getViewControllerToShowIn, Func<UIView> getViewToShowIn)
        {
            // A new event is created for each call, and disposed once its wait ends. Calls that
            // overlap would overwrite the shared field.
            mutex = new ManualResetEvent (false);

            App.InvokeOnMainThread(() =>
            {   
                var alertControler = UIAlertController.Create (
                    $"Select ECU For {selectedEcuEventArgs.DescriptionOfModule}",
                    "Please select the ECU with which you wish to communicate.\n\nAltering these settings can negatively affect fuel mileage and emissions, and can damage your vehicle.",
                    UIAlertControllerStyle.ActionSheet);

                foreach (var option in selectedEcuEventArgs.AvailableECUs)
                {
                    var ecuOption = new EcuOption (this, option);
                    var action = UIAlertAction.Create (option.ToString (), UIAlertActionStyle.Default, 
                        _ => ecuOption.Handler ());

                    alertControler.AddAction(action);
                }

                var topController = getViewControllerToShowIn();
                var topView = getViewToShowIn();

                var presentationController = alertControler.PopoverPresentationController;
                // The popover controller exists only when the sheet is shown as a popover, which
                // needs an anchor.
                if (presentationController != null)
                {
                    presentationController.SourceView = topView;
                    presentationController.PermittedArrowDirections = UIPopoverArrowDirection.Any;
                    // Anchors at the horizontal centre, a quarter of the way down the view's
                    // bounds, with a rectangle of zero size.
                    presentationController.SourceRect = new CGRect (
                        x: topView.Bounds.Location.X + (topView.Bounds.Width / 2),
                        y: topView.Bounds.Location.Y + (topView.Bounds.Height / 4),
                        width: 0,
                        height: 0);
                }

                topController.PresentViewController (alertControler, animated: true, completionHandler: null);
            });

            // Has no timeout, so the wait lasts until an ECU is confirmed or the confirmation is
            // declined. The selection is stored before Set is called, so callers can read it as
            // soon as WaitOne returns.
            mutex.WaitOne();
            mutex.Dispose();
        }

        void signalMutex()
        {
            mutex.Set();
        }

        class EcuOption
        {
            EcuSelectionHelper parent;
            EcuId ecuId;

            public EcuOption(EcuSelectionHelper parent, EcuId ecuId)
            {
                this.parent = parent;
                this.ecuId = ecuId;
            }

            public void Handler()
            {
                UIAlertController attachedAlert = null;

                // On phones a second confirmation is shown; on other devices a tap selects the ECU
                // straight away.
                if (OBD2ApplicationBase.Instance.UserInterfaceIdiomIsPhone)
                {
                    attachedAlert = UIAlertController.Create (
                        "ECU Setting Change",
                        "Are you sure you wish to change this setting?\nThis setting change will last for this power cycle only.",
                        UIAlertControllerStyle.Alert);

                    UIAlertAction okay = UIAlertAction.Create ("Yes", UIAlertActionStyle.Default, _ =>
                    {
                        parent.selectedEcuEventArgs.SelectedECU = ecuId;
                        parent.mutex.Set ();
                    });

                    // "No" closes the confirmation and releases the waiting thread with no ECU
                    // selected, so the setting is left unchanged.
                    UIAlertAction cancel = UIAlertAction.Create ("No", UIAlertActionStyle.Cancel, _ =>
                    {
                        attachedAlert.DismissViewController (animated: true, completionHandler: null);
                        parent.mutex.Set ();
                    });

                    attachedAlert.AddAction (okay);
                    attachedAlert.AddAction (cancel);

                    // The confirmation is presented on top of the controller that is currently
                    // presented modally.
                    var controller = OBD2ApplicationBase.Instance.NavigationController.PresentedViewController;
                    controller.PresentViewController (attachedAlert, animated: true, completionHandler: null);
                }
                else
                {
                    parent.selectedEcuEventArgs.SelectedECU = ecuId;
                    parent.mutex.Set ();
                }
            }
        }
    }
}
