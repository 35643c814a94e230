/*
 * Holds layout and device helpers for view controllers: navigation-bar edges, table margins,
 * dock-fill constraints, idiom checks and screen-on control. It also tracks foreground state.
 * Setting IsInForeground stores the value and raises IsInForegroundValueChanged on a thread-pool
 * task. Handlers therefore run off the caller's thread and may run after later changes.
 */
using System;
using System.Threading.Tasks;

using Foundation;
using UIKit;

using WelmeBex.Mobile.Applications.Shared;

namespace WelmeBex.Mobile.Applications
{
    public static class UIHelper
    {
        /// <summary>
        /// The last value passed to IsInForeground; it is read only to supply the previous value in
        /// change events.
        /// </summary>
        static volatile bool isInForeground;

        public static void SetNavigationBarEdges(UIViewController controller)
        {
            WorkaroundiOS8NavigationBarBug(controller);

            // None keeps the controller's content from extending under the navigation and tool
            // bars.
            controller.EdgesForExtendedLayout = UIRectEdge.None;
        }

        public static void SetiPadTableViewLayoutMargins(UITableView tableView)
        {
            // Assigns only when different: top 20, left 0, bottom 20, right 0.
            if (tableView.LayoutMargins != new UIEdgeInsets(20, 0, 20, 0))
                tableView.LayoutMargins = new UIEdgeInsets(20, 0, 20, 0);
        }

        public static void WorkaroundiOS8NavigationBarBug(UIViewController controller)
        {
            controller.ExtendedLayoutIncludesOpaqueBars = true;
        }

        /// <summary>
        /// Unless overridePreference is true, it returns unchanged when
        /// KeepScreenOnPreferenceOverridden is set. Otherwise it disables the idle timer exactly
        /// when KeepScreenOnWhenConnected is true, which also re-enables the timer when that
        /// setting is false.
        /// </summary>
        public static void EnableKeepScreenOn(bool overridePreference = false)
        {
            if (!overridePreference && OBD2ApplicationBase.Instance.Settings.KeepScreenOnPreferenceOverridden)
                return;

            UIApplication.SharedApplication.IdleTimerDisabled = OBD2ApplicationBase.Instance.Settings.KeepScreenOnWhenConnected;
        }

        public static void DisableKeepScreenOn()
        {
            UIApplication.SharedApplication.IdleTimerDisabled = false;
        }

        /// <summary>
        /// "|[subview]|" pins the leading and trailing edges, and "V:|[subview]|" pins the top and
        /// bottom edges, each flush to the superview with no spacing. The constraints are added to
        /// constraintHolder.
        /// </summary>
        public static void AddConstraintsThatDockFill(UIView constraintHolder, UIView containerView, UIView subview)
        {
            var dict = NSDictionary.FromObjectAndKey (subview, (NSString)"subview");

            var horizontal = NSLayoutConstraint.FromVisualFormat("|[subview]|", 0, null, dict);
            var vertical = NSLayoutConstraint.FromVisualFormat("V:|[subview]|", 0, null, dict);

            constraintHolder.AddConstraints (horizontal);
            constraintHolder.AddConstraints (vertical);
        }

        public static string ActionSheetTitle
        {
            get
            {
                return "Select An Action";
            }
        }

        public static bool UserInterfaceIdiomIsPhone
        {
            get
            {
                return UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Phone;
            }
        }

        public static bool UserInterfaceIdiomIsPad
        {
            get
            {
                return UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Pad;
            }
        }


        internal static bool IsInForeground
        {
            set
            {
                // Captures the previous value before overwriting it.
                var eventArgs = new BoolChangedEventArgs(value, isInForeground);
                isInForeground = value;
                // Each change gets its own thread-pool task, so rapid changes can reach handlers
                // out of order.
                Task.Run(() => OnIsInForegroundValueChanged(eventArgs));
            }
        }

        internal static event EventHandler<BoolChangedEventArgs> IsInForegroundValueChanged;

        private static void OnIsInForegroundValueChanged(BoolChangedEventArgs e)
        {
            // Raised with a null sender because the event is static.
            IsInForegroundValueChanged?.Invoke(null, e);
        }
    }
}
