// Stand-in for the UserNotifications framework: the notification center keeps the categories and the delegate the app registers.
using System;
using Foundation;

namespace UserNotifications
{
	[Flags] public enum UNNotificationActionOptions : ulong { None = 0, AuthenticationRequired = 1, Destructive = 2, Foreground = 4 }
	[Flags] public enum UNNotificationCategoryOptions : ulong { None = 0, CustomDismissAction = 1, AllowInCarPlay = 2 }

	public class UNNotificationAction : NSObject
	{
		public static UNNotificationAction FromIdentifier(string identifier, string title, UNNotificationActionOptions options)
			=> new UNNotificationAction { Identifier = identifier, Title = title, Options = options };
		public string Identifier { get; private set; }
		public string Title { get; private set; }
		public UNNotificationActionOptions Options { get; private set; }
	}

	public class UNNotificationCategory : NSObject
	{
		/// <summary>
		/// The stub drops intentIdentifiers and has no property for it, while the real
		/// UNNotificationCategory keeps them as IntentIdentifiers.
		/// </summary>
		public static UNNotificationCategory FromIdentifier(string identifier, UNNotificationAction[] actions, string[] intentIdentifiers, UNNotificationCategoryOptions options)
			=> new UNNotificationCategory { Identifier = identifier, Actions = actions, Options = options };
		public string Identifier { get; private set; }
		public UNNotificationAction[] Actions { get; private set; }
		public UNNotificationCategoryOptions Options { get; private set; }
	}

	public class UNUserNotificationCenterDelegate : NSObject { }

	public class UNUserNotificationCenter : NSObject
	{
		public static UNUserNotificationCenter Current { get; } = new UNUserNotificationCenter();
		public UNUserNotificationCenterDelegate Delegate { get; set; }
		public UNNotificationCategory[] Categories { get; private set; } = new UNNotificationCategory[0];
		/// <summary>Replaces the categories registered before.</summary>
		public void SetNotificationCategories(UNNotificationCategory[] categories) => Categories = categories;
	}
}
