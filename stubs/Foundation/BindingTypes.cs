// Stand-in for the Foundation types that the adapter SDK bindings pass: arrays, data, URL requests and HTTP responses, coders, predicates.
using System;
using System.Linq;
using ObjCRuntime;

namespace Foundation
{
	public class NSArray : NSObject
	{
		internal readonly object[] Items;
		internal NSArray(object[] items) { Items = items; }
		public static NSArray FromNSObjects(params NSObject[] items) => new NSArray(items.Cast<object>().ToArray());
		public static T[] ArrayFromHandle<T>(IntPtr handle) where T : NSObject
			=> handle == IntPtr.Zero ? null : Runtime.GetNSObject<NSArray>(handle).Items.Select(i => Runtime.GetNSObject<T>(Runtime.HandleOf(i))).ToArray();
	}

	public class NSUrlRequest : NSObject { }

	public class NSHttpUrlResponse : NSObject
	{
		/// <summary>
		/// httpVersion and headerFields are dropped here, so no header can be read back, unlike
		/// Foundation's response, which keeps them.
		/// </summary>
		public NSHttpUrlResponse(NSUrl url, nint statusCode, string httpVersion, NSDictionary headerFields) { Url = url; StatusCode = statusCode; }
		public NSUrl Url { get; }
		public nint StatusCode { get; }
	}

	public class NSCoder : NSObject { internal readonly System.Collections.Generic.Dictionary<string, object> Values = new System.Collections.Generic.Dictionary<string, object>(); }

	public interface INSCoding { void EncodeTo(NSCoder encoder); }

	public class NSPredicate : NSObject { }
}
