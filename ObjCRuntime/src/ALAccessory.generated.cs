/*
 * Sends the openSessionWithAccessory:clientId:onAuthorizationStatus:onAppAuthenticated: message as
 * an extension method on ALAccessory. Each delegate that is not null is wrapped in a BlockLiteral
 * on this method's stack and bound to its trampoline handler, and the client id becomes a native
 * NSString. After objc_msgSend returns, the string is released and the blocks are cleaned up, so
 * this order must be kept.
 */
using System;

using ExternalAccessory;
using Foundation;
using GarleLor;
using ObjCRuntime;

namespace AutomaticAdapter
{
	// The accessory member that opens an adapter accessory's session: the SDK tells the authorisation
	// status and the session through the two blocks, before the call returns.
	public static partial class ALAccessory_Session
	{
		[Export ("openSessionWithAccessory:clientId:onAuthorizationStatus:onAppAuthenticated:")]
		public static unsafe void OpenSession (this ALAccessory This, EAAccessory accessory, string clientId, [BlockProxy (typeof (Trampolines.NIDALAccessoryOnAuthorizationStatus))]ALAccessoryOnAuthorizationStatus onAuthorizationStatus, [BlockProxy (typeof (Trampolines.NIDALAccessoryOnAppAuthenticated))]ALAccessoryOnAppAuthenticated onAppAuthenticated)
		{
			// A null delegate leaves its pointer null, so the selector gets a nil block for that
			// callback.
			var block_onAuthorizationStatus = new BlockLiteral ();
			BlockLiteral *block_ptr_onAuthorizationStatus = null;
			if (onAuthorizationStatus != null) {
				block_onAuthorizationStatus.SetupBlock (Trampolines.SDALAccessoryOnAuthorizationStatus.Handler, onAuthorizationStatus);
				block_ptr_onAuthorizationStatus = &block_onAuthorizationStatus;
			}
			var block_onAppAuthenticated = new BlockLiteral ();
			BlockLiteral *block_ptr_onAppAuthenticated = null;
			if (onAppAuthenticated != null) {
				block_onAppAuthenticated.SetupBlock (Trampolines.SDALAccessoryOnAppAuthenticated.Handler, onAppAuthenticated);
				block_ptr_onAppAuthenticated = &block_onAppAuthenticated;
			}
			var __clientId = NSString.CreateNative (clientId);
			// A null accessory is sent as IntPtr.Zero, that is nil, instead of throwing.
			Messaging.void_objc_msgSend_IntPtr_NSString_IntPtr_IntPtr (This.Handle, Selector.GetHandle ("openSessionWithAccessory:clientId:onAuthorizationStatus:onAppAuthenticated:"), accessory == null ? IntPtr.Zero : accessory.Handle, __clientId, (IntPtr) block_ptr_onAuthorizationStatus, (IntPtr) block_ptr_onAppAuthenticated);
			NSString.ReleaseNative (__clientId);
			// Only blocks that SetupBlock filled are cleaned up, because the pointer tests skip
			// the null callbacks.
			if (block_ptr_onAuthorizationStatus != null)
				block_ptr_onAuthorizationStatus->CleanupBlock ();
			if (block_ptr_onAppAuthenticated != null)
				block_ptr_onAppAuthenticated->CleanupBlock ();
		}
	}
}
