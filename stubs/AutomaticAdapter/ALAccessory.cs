// Stand-in for the adapter SDK's accessory (namespace AutomaticAdapter): the certificate it presents once it is authorised; it opens the attached adapter accessory's session.
using System;
using System.Net.Sockets;
using ExternalAccessory;
using Foundation;
using GarleLor;
using ObjCRuntime;

namespace AutomaticAdapter
{
	public class ALAccessory : NSObject
	{
		public static ALAccessory SharedALAccessory { get; } = new ALAccessory();
		public string CertificateIssuer { get; set; }
		public NSDate CertificateExpiration { get; set; }

		/// <summary>Authorises the client on the accessory and opens its session on the accessory's protocol: the status goes to the one block, the session to the other.</summary>
		[Export("openSessionWithAccessory:clientId:onAuthorizationStatus:onAppAuthenticated:")]
		void OpenSession(EAAccessory accessory, string clientId, IntPtr onStatus, IntPtr onAuthenticated)
		{
			EASession session = null;
			var failure = "No adapter accessory is connected.";
			if (accessory != null)
				try { session = new EASession(accessory, accessory.ProtocolStrings[0]); }
				catch (Exception e) when (e is InvalidOperationException || e is SocketException) { failure = e.Message; }
			if (session == null)
			{
				BlockLiteral.Invoke(onStatus, ALAuthStatus.Invalid, new NSError(new NSString("ALErrorDomain"), 1) { LocalizedDescription = failure });
				return;
			}
			// The certificate issued to the accessory runs a year.
			CertificateIssuer = accessory.Manufacturer;
			CertificateExpiration = NSDate.FromTimeIntervalSinceNow(365 * 24 * 3600);
			BlockLiteral.Invoke(onStatus, ALAuthStatus.Valid, null);
			BlockLiteral.Invoke(onAuthenticated, session, session.ProtocolString);
		}
	}
}
