// Stand-in for UIApplication and its delegate: UIApplication.Main creates the delegate registered as "AppDelegate", calls FinishedLaunching and runs the console main loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public class UIApplicationDelegate : UIResponder
	{
		public virtual UIWindow Window { get; set; }
		public virtual bool FinishedLaunching(UIApplication application, NSDictionary launchOptions) => true;
		public virtual void OnActivated(UIApplication application) { }
		public virtual void OnResignActivation(UIApplication application) { }
		public virtual void DidEnterBackground(UIApplication application) { }
		public virtual void WillEnterForeground(UIApplication application) { }
		public virtual void WillTerminate(UIApplication application) { }
		public virtual void ReceivedLocalNotification(UIApplication application, UILocalNotification notification) { }
		public virtual bool OpenUrl(UIApplication app, NSUrl url, NSDictionary options) => false;
		public virtual void HandleWatchKitExtensionRequest(UIApplication application, NSDictionary userInfo, Action<NSDictionary> reply) { }
	}

	public class UIApplication : UIResponder
	{
		public static UIApplication SharedApplication { get; private set; }
		public UIApplicationDelegate Delegate { get; set; }
		public UIWindow KeyWindow { get; internal set; }
		public UIWindow[] Windows => KeyWindow == null ? new UIWindow[0] : new[] { KeyWindow };
		public bool IdleTimerDisabled { get; set; }
		public bool NetworkActivityIndicatorVisible { get; set; }
		public nint ApplicationIconBadgeNumber { get; set; }
		public UIStatusBarStyle StatusBarStyle { get; set; }
		public bool StatusBarHidden { get; set; }
		public CGRect StatusBarFrame => new CGRect(0, 0, 1024, 20);
		public UIApplicationState ApplicationState { get; internal set; } = UIApplicationState.Active;
		public UIUserInterfaceLayoutDirection UserInterfaceLayoutDirection => UIUserInterfaceLayoutDirection.LeftToRight;
		public readonly List<UILocalNotification> ScheduledLocalNotifications = new List<UILocalNotification>();

		/// <summary>Addresses the app asked the system to open; the screen shows each one.</summary>
		public readonly List<string> OpenedUrls = new List<string>();

		public bool OpenUrl(NSUrl url)
		{
			OpenedUrls.Add(url.AbsoluteString);
			Screen.Notice("opened " + url.AbsoluteString);
			return true;
		}
		public void OpenUrl(NSUrl url, NSDictionary options, Action<bool> completion) => completion?.Invoke(OpenUrl(url));
		/// <summary>
		/// Answers true for every address, unlike UIKit, which answers false for a scheme that no
		/// installed app handles or that the app has not declared.
		/// </summary>
		public bool CanOpenUrl(NSUrl url) => true;

		public void SetStatusBarStyle(UIStatusBarStyle style, bool animated) => StatusBarStyle = style;
		public void SetStatusBarHidden(bool hidden, bool animated) => StatusBarHidden = hidden;

		/// <summary>
		/// Presents the notification at once and ignores FireDate, unlike UIKit, which holds it
		/// until that date.
		/// </summary>
		public void ScheduleLocalNotification(UILocalNotification notification) => PresentLocalNotificationNow(notification);
		public void PresentLocalNotificationNow(UILocalNotification notification)
		{
			ScheduledLocalNotifications.Add(notification);
			Screen.Notice("notification: " + notification.AlertBody);
			// The app runs in the foreground, so its delegate receives the notification too.
			Delegate?.ReceivedLocalNotification(this, notification);
		}
		public void CancelAllLocalNotifications() => ScheduledLocalNotifications.Clear();
		public void RegisterUserNotificationSettings(UIUserNotificationSettings settings) { }
		public void RegisterForRemoteNotifications() { }
		/// <summary>
		/// Every task gets the id 1 and the expiration handler is never called, unlike UIKit, which
		/// gives each task its own id.
		/// </summary>
		public nint BeginBackgroundTask(Action expirationHandler) => 1;
		public void EndBackgroundTask(nint taskId) { }

		public static void Main(string[] args) => Main(args, null, "AppDelegate");
		public static void Main(string[] args, string principalClassName, string delegateClassName)
		{
			// principalClassName is ignored; UIKit creates that class in place of UIApplication
			// when it is given.
			Launch(delegateClassName);
			Screen.RunLoop();
			Terminate();
		}

		/// <summary>What Main does before its loop: makes this thread the main thread, creates the delegate registered under the name and lets it finish launching (tests start the app this way).</summary>
		public static UIApplication Launch(string delegateClassName = "AppDelegate")
		{
			MainThread.Claim();
			var type = AppDomain.CurrentDomain.GetAssemblies()
				.Where(a => !a.IsDynamic)
				.SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
				.FirstOrDefault(t => typeof(UIApplicationDelegate).IsAssignableFrom(t) && t.GetCustomAttributes<RegisterAttribute>().Any(r => r.Name == delegateClassName));
			if (type == null) throw new InvalidOperationException("no UIApplicationDelegate is registered as " + delegateClassName);
			var app = SharedApplication = new UIApplication();
			app.Delegate = (UIApplicationDelegate)Activator.CreateInstance(type);
			app.Delegate.FinishedLaunching(app, new NSDictionary());
			MainThread.RunPending();
			return app;
		}

		/// <summary>The app ends: the delegate hears WillTerminate.</summary>
		public static void Terminate()
		{
			var app = SharedApplication;
			if (app == null) return;
			MainThread.RunPending();
			app.Delegate?.WillTerminate(app);
		}
	}

	public class UIDevice : NSObject
	{
		public static UIDevice CurrentDevice { get; } = new UIDevice();
		public string SystemVersion => "12.0";
		public string SystemName => "iOS";
		public string Model => "iPad";
		public string Name => Environment.MachineName;
		public UIUserInterfaceIdiom UserInterfaceIdiom => UIUserInterfaceIdiom.Pad;
		public UIDeviceOrientation Orientation => UIDeviceOrientation.LandscapeLeft;
		/// <summary>
		/// A new NSUuid is made on each read, unlike UIKit, where the value stays the same for the
		/// app's vendor on a device.
		/// </summary>
		public NSUuid IdentifierForVendor => new NSUuid();
		public bool BatteryMonitoringEnabled { get; set; }
		public bool CheckSystemVersion(int major, int minor) => major < 12 || (major == 12 && minor <= 0);
	}


	public class UILocalNotification : NSObject
	{
		public NSDate FireDate { get; set; }
		public string AlertBody { get; set; }
		public string AlertAction { get; set; }
		public string AlertTitle { get; set; }
		public string CategoryIdentifier { get; set; }
		public string SoundName { get; set; }
		public NSDictionary UserInfo { get; set; }
		public nint ApplicationIconBadgeNumber { get; set; }
	}

	public class UIUserNotificationSettings : NSObject
	{
		public static UIUserNotificationSettings GetSettingsForTypes(UIUserNotificationType types, NSSet categories) => new UIUserNotificationSettings();
	}

	[Flags] public enum UIUserNotificationType : ulong { None = 0, Badge = 1, Sound = 2, Alert = 4 }
}

namespace Foundation
{
	public class NSSet : NSObject
	{
		public NSSet(params NSObject[] objs) { Objects = objs; }
		public NSObject[] Objects { get; }
		public static NSSet MakeNSObjectSet<T>(T[] objs) where T : NSObject => new NSSet(objs);
	}
}
