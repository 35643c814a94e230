/*
 * Registers and posts the app's local notifications about OBD connections, and shows them as
 * alerts when one arrives. RegisterNotificationTypes should run first, since it tells the
 * notification center about the two category identifiers that the posting methods stamp on their
 * notifications. Lost connections and beacon entries use the connection category, and connection
 * failures use the failed category. HandleReceivedLocalNotification reads that category back to
 * decide which button the in-app alert offers. The posting methods set the fire date to now, so
 * each notification fires as soon as it is scheduled.
 */
using System;
using UIKit;
using UserNotifications;
using CoreLocation;
using WelmeBex.Shared.Locations;
using WelmeBex.OBD2;
using WelmeBex.Mobile.Applications;
using WelmeBex.Shared.Application;
using Foundation;

namespace WelmeBex.Mobile.Applications
{
	public class NotificationHelper
	{
		public static readonly string ConnectionNotificationCategoryIdentifier = @"connectionNotification";
		public static readonly string FailedConnectionNotificationCategoryIdentifier = @"failedConnectionNotification";

		public static readonly string ConnectActionIdentifier = "connect";
		public static readonly string RetryActionIdentifier = "retry";

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NotificationHelper ()
		{
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void RegisterNotificationTypes ()
		{
			// Foreground options bring the app to the front when either action is tapped, which is
			// where the connect logic can run.
			var connectAction = UNNotificationAction.FromIdentifier (ConnectActionIdentifier, Localizations.Connections.FindOBDDevice, UNNotificationActionOptions.Foreground);
			var retryAction = UNNotificationAction.FromIdentifier (RetryActionIdentifier, Localizations.Connections.TryAgain, UNNotificationActionOptions.Foreground);

			// Each category carries exactly one action and no intent identifiers.
			var connectionCategory = UNNotificationCategory.FromIdentifier (ConnectionNotificationCategoryIdentifier, new UNNotificationAction[] { connectAction }, new string[] {}, UNNotificationCategoryOptions.None);
			var failedConnectionCategory = UNNotificationCategory.FromIdentifier (FailedConnectionNotificationCategoryIdentifier, new UNNotificationAction[] { retryAction }, new string[] { }, UNNotificationCategoryOptions.None);
			// This replaces any categories registered before, so both must be set in this one
			// call.
			UNUserNotificationCenter.Current.SetNotificationCategories (new UNNotificationCategory[] { connectionCategory, failedConnectionCategory });
			UNUserNotificationCenter.Current.Delegate = new UserNoticationCenterDelegate ();
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void HandleReceivedLocalNotification (UIApplication application, UILocalNotification notification, UIViewController viewController)
		{
			// The notification's category gives its button: Find OBD Device for a lost connection (and a
			// beacon), Try Again for a failed one. Either button starts connecting; a notification of
			// neither category has none.
			var failed = notification.CategoryIdentifier == FailedConnectionNotificationCategoryIdentifier;
			var alert = UIAlertController.Create (ApplicationStatusHelper.BundleDisplayName, notification.AlertBody, UIAlertControllerStyle.Alert);
			// Cancel has no handler and only dismisses the alert.
			alert.AddAction (UIAlertAction.Create (Localizations.General.Cancel, UIAlertActionStyle.Cancel, null));
			if (failed || notification.CategoryIdentifier == ConnectionNotificationCategoryIdentifier)
				alert.AddAction (UIAlertAction.Create (failed ? Localizations.Connections.TryAgain : Localizations.Connections.FindOBDDevice, UIAlertActionStyle.Default, (x) => {
					// The button starts receiving only from the Disconnected state; in any other
					// state, tapping it just dismisses the alert.
					if (OBD2Device.Current.State == ConnectionStatus.Disconnected)
						OBD2Device.BeginReceivingData ();
				}));
			viewController.PresentViewController (alert, true, null);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void DisplayBeaconNotification (CLRegion region)
		{
			// The identifier is read on the calling thread, before the task starts; the task only
			// captures the string.
			var regionName = region.Identifier;

			// The notification is built on a worker task, but scheduling is sent back to the main
			// thread.
			System.Threading.Tasks.Task.Factory.StartNew (() => {
				UILocalNotification notif = new UILocalNotification ();
				notif.FireDate = NSDate.Now;
				notif.AlertBody = String.Format (Localizations.Connections.EnteredBeaconRange, regionName);
				// The connection category gives this notification the Find OBD Device action.
				notif.CategoryIdentifier = ConnectionNotificationCategoryIdentifier;
				UIApplication.SharedApplication.InvokeOnMainThread (() => UIApplication.SharedApplication.ScheduleLocalNotification (notif));
			});
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void DisplayDisconnectNotification ()
		{
			UILocalNotification notif = new UILocalNotification ();
			notif.FireDate = NSDate.Now;

			// The body is the display name, a space, then the localized connection-lost text.
			notif.AlertBody = String.Format ("{0} {1}", ApplicationStatusHelper.BundleDisplayName, Localizations.PIDs.ConnectionLost);
			notif.CategoryIdentifier = ConnectionNotificationCategoryIdentifier;
			// Scheduling is sent to the main thread, so this method may be called from any thread.
			UIApplication.SharedApplication.InvokeOnMainThread (() => UIApplication.SharedApplication.ScheduleLocalNotification (notif));
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void DisplayConnectionFailureNotification (string failureMessage)
		{
			UILocalNotification notif = new UILocalNotification ();
			notif.FireDate = NSDate.Now;

			// For example, a display name of "App" and a message of "Timeout" yield "App - Timeout
			// " followed by the localized body text.
			notif.AlertBody = String.Format ("{0} - {1} {2}", ApplicationStatusHelper.BundleDisplayName, failureMessage, Localizations.Connections.ConnectionFailureNotificationBody);
			// The failed category makes the received alert offer Try Again rather than Find OBD
			// Device.
			notif.CategoryIdentifier = FailedConnectionNotificationCategoryIdentifier;
			UIApplication.SharedApplication.InvokeOnMainThread (() => UIApplication.SharedApplication.ScheduleLocalNotification (notif));
		}

		/// <summary>
		/// The watch's notification: its text, posted now.
		/// </summary>
		public static void DisplayWatchNotification (string text)
		{
			// This notification has no category, so the received alert shows only Cancel. Unlike
			// the other posting methods, it schedules on the calling thread.
			UIApplication.SharedApplication.ScheduleLocalNotification (new UILocalNotification { FireDate = NSDate.Now, AlertBody = text });
		}

		/// <summary>
		/// Cancels every scheduled local notification, including those posted by this class.
		/// </summary>
		public static void ClearNotifications () => UIApplication.SharedApplication.CancelAllLocalNotifications ();
	}
}
