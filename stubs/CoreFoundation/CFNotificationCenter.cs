// Stand-in for CoreFoundation's notification center: the system's Darwin notifications reach the observers registered for their name.
using System;
using System.Collections.Generic;
using Foundation;

namespace CoreFoundation
{
	public class CFNotificationObserverToken { }

	public class CFNotificationCenter
	{
		readonly List<KeyValuePair<string, Action<string, NSDictionary>>> observers = new List<KeyValuePair<string, Action<string, NSDictionary>>>();

		public static CFNotificationCenter Darwin { get; } = new CFNotificationCenter();

		public CFNotificationObserverToken AddObserver(string name, NSObject objectToObserve, Action<string, NSDictionary> notificationHandler)
		{
			lock (observers) observers.Add(new KeyValuePair<string, Action<string, NSDictionary>>(name, notificationHandler));
			return new CFNotificationObserverToken();
		}

		public void PostNotification(string notification, NSObject objectToObserve, NSDictionary userInfo, bool deliverImmediately, bool postOnAllSessions)
		{
			List<KeyValuePair<string, Action<string, NSDictionary>>> targets;
			lock (observers) targets = new List<KeyValuePair<string, Action<string, NSDictionary>>>(observers);
			// Handlers run at once on the posting thread, and userInfo reaches them, whereas the
			// Darwin center delivers no userInfo.
			foreach (var o in targets)
				if (o.Key == notification) o.Value(notification, userInfo);
		}
	}
}
