using UserNotifications;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// The notification center's delegate. A notification that arrives while the app runs reaches the
	/// app delegate, which hands it to NotificationHelper.HandleReceivedLocalNotification.
	/// </summary>
	class UserNoticationCenterDelegate : UNUserNotificationCenterDelegate
	{
	}
}
