using System.Timers;

using Foundation;
using UIKit;

using WelmeBex.Mobile.Applications.Shared;

namespace WelmeBex.Mobile.Applications
{
    /// <summary>
    /// This class was created to get around a sizable shortfall with how the navigation controller (and 
    /// presented view controllers) communicate with the rotation.  If we try presenting a view
    /// controller that should be full screen, and one of the navigation pushes is still producing
    /// animation (even if not visible), the screen goes black, and won't restore unless you either
    /// pop off a few view controllers, or restart the app.  By imposing the delay in presenting the
    /// new view controller, we give the push animation a couple more cycles to process, which seems
    /// to keep the screen from going black.
    /// </summary>
    internal class UIDelayViewControllerPresenter
    {
        UIViewController presentingController;
        UIViewController controllerToPreset;
        bool animated;

        public UIDelayViewControllerPresenter(UIViewController presentingController, UIViewController controllerToPreset, bool animated)
        {
            this.presentingController = presentingController;
            this.controllerToPreset = controllerToPreset;
            this.animated = animated;
        }

        public void PresentViewController()
        {
            const int MilliSecondDelay = 1000;

            // Waits 1 second on the main thread before presenting, which gives any running push
            // animation time to finish first.
            App.InvokeOnMainThreadDelayed (MilliSecondDelay, () => present ());
        }

        private void present()
        {
            presentingController.PresentViewController (controllerToPreset, animated, completionHandler: null); 
        }
    }

    static class ExtensionMethods
    {
        /// <summary>
        /// Convenience wrapper; the one-second delay also applies here.
        /// </summary>
        public static void PresentViewControllerDelayed(this UIViewController presentingController, UIViewController controllerToPresent, bool animated)
        {
            var delayPresenter = new UIDelayViewControllerPresenter(presentingController, controllerToPresent, animated);
			delayPresenter.PresentViewController();
        }
    }
}
