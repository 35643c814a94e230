// Stand-in for the adapter SDK's managed types (namespace GarleLor) that its block trampolines name: the authorisation status, the block delegates and the object types.
using System;
using ExternalAccessory;
using Foundation;

namespace GarleLor
{
	public enum ALAuthStatus : long { Valid, Invalid }

	public class ALGarleLor : NSObject { }
	public class ALAuthorization : NSObject { }
	public class ALELM327Session : NSObject { }

	public delegate void ALAccessoryOnAppAuthenticated(EASession session, string greeting);
	public delegate void ALAccessoryOnAuthorizationStatus(ALAuthStatus status, NSError error);
	public delegate void ALAdapterDetectorOnPINDetected(NSObject[] pins);
	public delegate void ALAuthorizationOnStatus(ALAuthStatus status, NSError error);
	public delegate void ALGarleLorOnAuthorizationStatus(ALAuthStatus status, NSError error);
	public delegate void ALGarleLorOnDetected(NSObject[] adapters);
	public delegate void ALGarleLorOnSessionClosed(NSError error);
	public delegate void ALELM327SessionOnAuthenticationVerdict(NSError error, bool authenticated);
	public delegate void ALELM327SessionOnAuthorizationVerdict(NSError error);
	public delegate void ALELM327SessionOnClosed(NSError error, bool remote);
	public delegate void ALELM327SessionOnNoMoreCommands();
	public delegate void ALELM327SessionOnOpened(string greeting);
	public delegate void ALELM327SessionOnResponse(string command, string response, NSError error);
	public delegate void ALSocketOnClosed(NSError error, bool remote);
	public delegate void ALSocketOnNoMoreData();
	public delegate void ALSocketOnOpened(bool opened);
	public delegate void ALSocketOnReceivedData(NSData data);
	public delegate void ALSocketOnSendVerdict(NSData data, nint sent, NSError error);
}
