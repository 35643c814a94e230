/*
 * Shares a file through the system share sheet with an extra Dropbox entry. Share builds that
 * entry and hands off to ShowActivityViewController. On phones, ShowActivityViewController
 * presents the sheet modally after a delay; on other idioms it presents the sheet as a popover.
 * Choosing Dropbox passes the file to App.Instance.ShareViaDropbox when Dropbox is linked.
 * Otherwise it shows a login alert whose "Yes" reopens the share sheet two seconds later.
 */
using System;
using System.Diagnostics;

using Foundation;
using CoreGraphics;
using UIKit;
using ObjCRuntime;

using WelmeBex.Mobile.Applications.Shared;

namespace WelmeBex.Mobile.Applications
{
    static class FileShareHelper
    {
        public static void Share(UIViewController viewController, string fileToSharePath, UIView sourceViewForPopover = null, bool delayInvoke = false)
        {
            // The activity captures this file path, so choosing it runs ShareViaDropbox for the
            // same file.
            var extraActivities = new UIActivity[] { new DropboxUIActivity(() => ShareViaDropbox(fileToSharePath)) };

            ShowActivityViewController(viewController, fileToSharePath, sourceViewForPopover, delayInvoke, extraActivities);
        }

        /// <summary>
        /// Custom share-sheet entry with a fixed title and a bundled image; performing it runs the
        /// base Perform and then the stored action.
        /// </summary>
        class DropboxUIActivity : UIActivity
        {
            Action actionToPerform;

            public DropboxUIActivity(Action actionToPerform)
            {
                this.actionToPerform = actionToPerform;
            }

            public override string Title
            {
                get { return "Share via Dropbox"; }
            }

            public override UIImage Image
            {
                get { return UIImage.FromBundle ("Dropbox/dropbox-logo.png"); }
            }

            public override void Perform()
            {
                base.Perform();
                actionToPerform();
            }
        }

        static void ShareViaDropbox(string fileToSharePath)
        {
            // Reopens the share sheet on the controller the navigation controller is presenting,
            // or on its top controller if none, with delayInvoke set.
            Action popUtil = () =>
            {
                UIViewController veiwControllerToShowIn =
                    App.Instance.NavigationController.PresentedViewController ??
                    App.Instance.NavigationController.TopViewController;
                FileShareHelper.Share(veiwControllerToShowIn, fileToSharePath, delayInvoke: true);
            };

            // Only the unlinked case shows the alert. Its single "Yes" action reopens the share
            // sheet rather than opening a login screen.
            if (OBD2ApplicationBase.Instance.IsDropboxLinked == false)
            {
                UIAlertAction okAction = UIAlertAction.Create ("Yes", UIAlertActionStyle.Default, _ => popUtil ());

                UIViewController veiwControllerToShowIn =
                    App.Instance.NavigationController.PresentedViewController ??
                    App.Instance.NavigationController.TopViewController;
                var popover = UIAlertController.Create("Login to Dropbox", "Please log in to Dropbox in Settings to share your file", UIAlertControllerStyle.Alert);
                popover.AddAction(okAction);

                // The alert appears after a one-second delay.
                UIDelayViewControllerPresenter delayPresenter = new UIDelayViewControllerPresenter(veiwControllerToShowIn, popover, true);
                delayPresenter.PresentViewController();

                return;
            }

            App.Instance.ShareViaDropbox(fileToSharePath);
        }


        static void ShowActivityViewController(UIViewController viewController, string fileToSharePath, UIView sourceViewForPopover = null, bool delayInvoke = false, UIActivity[] extraActivities = null)
        {
            // Schedules the same call on the main thread after 2000 ms with delayInvoke false, so
            // the second call presents the sheet directly.
            if (delayInvoke)
            {
                App.InvokeOnMainThreadDelayed(2000, () => 
                    ShowActivityViewController(viewController, fileToSharePath, sourceViewForPopover, false, extraActivities)
                );
                return;
            }

            Debug.Assert(viewController != null, "null viewController in FileShareHelper.ShowActivityViewController");

            // Converts the path to a file URL so the share sheet offers it as a file.
            var coreFilePath = NSUrl.FromFilename(fileToSharePath);
            var activityViewController = new UIActivityViewController
                            (new NSObject[]{coreFilePath}, extraActivities);

            if (OBD2ApplicationBase.Instance.UserInterfaceIdiomIsPhone)
            {
                // On phones the sheet is presented full screen, one second later.
                viewController.PresentViewControllerDelayed(activityViewController, animated: true);
            }
            else
            {
                activityViewController.ModalPresentationStyle = UIModalPresentationStyle.Popover;
                var popper = activityViewController.PopoverPresentationController;
                // With no source view, the popover points at an empty rectangle of the presenting
                // controller's view.
                popper.SourceRect = sourceViewForPopover?.Bounds ?? CGRect.Empty;
                popper.SourceView = sourceViewForPopover ?? viewController.View;
                // The popover delegate is given the activity controller it belongs to.
                popper.Delegate = new ActivityControllerPopoverDelegate(activityViewController);
                viewController.PresentViewController(activityViewController, animated: true, completionHandler: null);
            }
        }
    }
}
