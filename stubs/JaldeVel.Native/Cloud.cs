// Stand-in for the cloud service of the native Vinli SDK (VLService): a store in memory that answers each REST call by its selector; no network is used.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Foundation;
using ObjCRuntime;

namespace JaldeVel.Native
{
	[Register("VLService")]
	public class CloudService : NativeObject
	{
		static readonly List<NativeObject> store = new List<NativeObject>();
		static int lastId;

		/// <summary>A record joins the store under a new id, owned by the device, vehicle or user named.</summary>
		internal static void Add(NativeObject record, string owner)
		{
			lock (store) { record["id"] = (++lastId).ToString(); record["owner"] = owner; store.Add(record); }
		}

		[Export("useSession:")] public void UseSession(NativeObject session) => this["session"] = session;

		[Export("setAccessTokenExpirationHandler:")]
		public void SetAccessTokenExpirationHandler(IntPtr handler)
		{
			BlockLiteral.Release(this["expirationHandler"] as IntPtr? ?? IntPtr.Zero);
			this["expirationHandler"] = BlockLiteral.Copy(handler);
		}

		/// <summary>A call with success and failure blocks is answered later on the main thread, as a response from the network would be.</summary>
		public override object ForwardInvocation(string selector, object[] args)
		{
			if (!selector.EndsWith(":onFailure:")) return base.ForwardInvocation(selector, args);
			var success = BlockLiteral.Copy(args[args.Length - 2] as IntPtr? ?? IntPtr.Zero);
			var failure = BlockLiteral.Copy(args[args.Length - 1] as IntPtr? ?? IntPtr.Zero);
			MainThread.Post(() =>
			{
				try { Answer(selector.Substring(0, selector.IndexOf(':')), args, success, failure); }
				finally { BlockLiteral.Release(success); BlockLiteral.Release(failure); }
			});
			return null;
		}

		/// <summary>create… keeps the object for the owner it names, edit… replaces it, delete…WithId removes it, get…WithId finds it,
		/// get…sFor…WithId lists an owner's objects in a pager, getUser… is the session's user; without a signed-in session every call is refused.</summary>
		void Answer(string call, object[] args, IntPtr success, IntPtr failure)
		{
			var session = this["session"] as NativeObject;
			var url = new NSUrl((this["host"]?.ToString() ?? "") + "/" + call);
			if (call.StartsWith("start"))
			{
				BlockLiteral.Invoke(failure, new NSError(new NSString("NSURLErrorDomain"), -1009) { LocalizedDescription = "The Internet connection appears to be offline." }, null, null);
				return;
			}
			var m = Regex.Match(call, "^(create|delete|edit|get)(Latest)?([A-Z][A-Za-z]*?)(Capabilities)?(s)?(For[A-Z][a-z]+)?(WithId|WithLimit|OnSuccess)?$");
			string verb = m.Groups[1].Value, cls = "VL" + m.Groups[3].Value, id = args[0]?.ToString();
			object result = null;
			int status;
			lock (store)
			{
				if (session?["accessToken"] == null) status = 401;
				else if (verb == "create") { Add((NativeObject)args[0], args[args.Length - 3]?.ToString()); result = args[0]; status = 201; }
				else if (verb == "edit") { result = args[0]; status = store.Contains(args[0]) ? 200 : 404; }
				else if (cls == "VLUser") { result = session["user"] ?? (session["user"] = New("VLUser")); status = 200; }
				else if (m.Groups[5].Success)
				{
					var pager = New(cls + "Pager");
					pager["items"] = new NSArray(store.Where(r => r.ClassName == cls && (!m.Groups[6].Success || (string)r["owner"] == id)).ToArray());
					result = pager;
					status = 200;
				}
				else
				{
					var found = store.LastOrDefault(r => r.ClassName == cls && (string)r[m.Groups[2].Success ? "owner" : "id"] == id);
					if (verb == "delete") store.Remove(found);
					result = m.Groups[4].Success ? new NSDictionary() : (object)found;
					status = found == null ? 404 : verb == "delete" ? 204 : 200;
				}
			}
			var response = new NSHttpUrlResponse(url, status, "HTTP/1.1", null);
			if (status >= 400)
			{
				var error = Constants.Error(status, status == 401 ? "Unauthorized" : "Not Found");
				BlockLiteral.Invoke(failure, error, response, error.LocalizedDescription);
				if (status == 401) BlockLiteral.Invoke(this["expirationHandler"] as IntPtr? ?? IntPtr.Zero, this, error);
			}
			else if (verb == "delete") BlockLiteral.Invoke(success, response);
			else BlockLiteral.Invoke(success, result, response);
		}
	}
}
