using System.Collections.Generic;
using Foundation;

namespace WelmeBex.Mobile.Applications.iOS.WatchKit
{
	/// <summary>
	/// A response to a watch request.
	/// </summary>
	public class WatchKitResponse
	{
		/// <summary>
		/// Why the request has no answer: an unknown request, or data the app does not keep.
		/// </summary>
		public string Error { get; set; }

		/// <summary>
		/// The answer's values by name, as the watch shows them.
		/// </summary>
		public Dictionary<string, string> Values { get; } = new Dictionary<string, string>();

		/// <summary>
		/// The reply dictionary that goes back to the watch.
		/// </summary>
		public virtual NSMutableDictionary ToDictionary()
		{
			var reply = new NSMutableDictionary();
			if (Error != null) reply.Add(new NSString("Error"), new NSString(Error));
			foreach (var value in Values) reply.Add(new NSString(value.Key), new NSString(value.Value));
			return reply;
		}
	}
}
