/*
 * Wraps the native Objective-C class VLService so managed code can call its request methods. Most
 * wrappers follow one sequence: pack the success and failure delegates into block literals on the
 * stack, turn managed strings into temporary native NSString objects, pass NSObject arguments by
 * handle (nil when null), send one Objective-C message whose selector equals the Export name, then
 * release the strings and clean up the blocks. No wrapper returns data; results arrive only
 * through the delegates, and every failure delegate here has the shape Action<NSError,
 * NSHttpUrlResponse, NSString>. The managed class holds no instance fields, so anything that
 * UseSession, the Host setter or SetAccessTokenExpirationHandler configure is held, if at all, by
 * the native object.
 */
using System;
using Foundation;
using ObjCRuntime;

namespace JaldeVel {
	/// <summary>
	/// Binds this managed type to the existing native class named VLService. The true flag marks it
	/// as a wrapper over a class the native library already defines, so the runtime looks that
	/// class up instead of registering a new one. The class is declared unsafe because the
	/// block-taking methods take the address of a stack-allocated BlockLiteral and pass it as a raw
	/// pointer.
	/// </summary>
	[Foundation.Register ("VLService", true)]
	public sealed unsafe class VLService : Foundation.NSObject {
		/// <summary>
		/// Sends createOdometer:unit:vehicleId:OnSuccess:onFailure: to the native object. The
		/// selector has five colons, so five arguments follow the receiver and selector, in this
		/// order: odometer handle, unit, vehicleId, success block, failure block. The Messaging
		/// helper's name suffix lists the same five kinds in the same order. NoInlining keeps this
		/// wrapper as its own frame instead of letting it be folded into callers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("createOdometer:unit:vehicleId:OnSuccess:onFailure:")]
		public void CreateOdometer (VLOdometer odometer, string unit, string vehicleId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V1))] System.Action<VLOdometer, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			// The block literal is a struct on this method's stack, so its address is valid only
			// until the method returns. A native callee that calls the block after returning must
			// have copied it during the call.
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			// A null delegate leaves the pointer null. The native method then gets a nil block in
			// that slot, and nothing is set up or cleaned up for it.
			if (onSuccessBlock != null) {
				// SetupBlock pairs the delegate with the trampoline handler that native code jumps
				// into. The handler family has to agree with the BlockProxy type on the parameter
				// for the same delegate signature, here Action<VLOdometer, NSHttpUrlResponse>,
				// which GetOdometerWithId uses as well.
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V1.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			// The failure literal is built exactly like the success one, and neither depends on
			// the other. A caller may pass one delegate, both, or neither.
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				// Every request method in this class pairs the failure delegate with this same
				// SDActionArity3V0 handler, because the failure signature never changes.
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			// Managed strings cannot go to objc_msgSend directly. CreateNative builds a native
			// NSString whose handle stays valid until ReleaseNative runs after the send. A null
			// string gives a zero handle, which the callee receives as nil.
			var __unit = NSString.CreateNative (unit);
			var __vehicleId = NSString.CreateNative (vehicleId);
			// A null odometer becomes IntPtr.Zero, which Objective-C receives as nil. No argument
			// is checked in managed code before the send, so missing values are left for the
			// native method to handle.
			Messaging.void_objc_msgSend_IntPtr_NSString_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("createOdometer:unit:vehicleId:OnSuccess:onFailure:"), odometer == null ? IntPtr.Zero : odometer.Handle, __unit, __vehicleId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			// The native strings are released only after the send returns, because the callee may
			// read them during the call. Anything the callee keeps for longer must be retained or
			// copied on its own side.
			NSString.ReleaseNative (__unit);
			NSString.ReleaseNative (__vehicleId);
			// CleanupBlock undoes what SetupBlock acquired for the delegate. The null checks
			// mirror the setup branches, so a literal that was never set up is never cleaned.
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Same marshaling as CreateOdometer, but for a trigger object. The trigger handle, unit
		/// and vehicleId fill the first three selector slots, and success reports a
		/// VLOdometerTrigger together with the HTTP response. The success handler SDActionArity2V2
		/// is shared with GetOdometerTriggerWithId, which has an identical delegate type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("createOdometerTrigger:unit:vehicleId:OnSuccess:onFailure:")]
		public void CreateOdometerTrigger (VLOdometerTrigger odometerTrigger, string unit, string vehicleId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V2))] System.Action<VLOdometerTrigger, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				// The handler is chosen by the success delegate's type, not by the operation.
				// Changing that delegate type means changing this handler and the BlockProxy
				// attribute together.
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V2.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			// unit and vehicleId each get their own temporary NSString, and each is released after
			// the send.
			var __unit = NSString.CreateNative (unit);
			var __vehicleId = NSString.CreateNative (vehicleId);
			// The same Messaging helper as CreateOdometer fits because the argument kinds match
			// position by position: IntPtr, NSString, NSString, IntPtr, IntPtr.
			Messaging.void_objc_msgSend_IntPtr_NSString_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("createOdometerTrigger:unit:vehicleId:OnSuccess:onFailure:"), odometerTrigger == null ? IntPtr.Zero : odometerTrigger.Handle, __unit, __vehicleId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__unit);
			NSString.ReleaseNative (__vehicleId);
			// Block cleanup runs after the strings are released. Both steps happen only once the
			// native call has returned.
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Creates a rule for one device. The selector takes the rule object, the device id string
		/// and then the two blocks, so four arguments follow the receiver. Success delivers a
		/// VLRule through SDActionArity2V3, the same pair GetRuleWithId uses.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("createRule:forDevice:onSuccess:onFailure:")]
		public void CreateRule (VLRule rule, string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V3))] System.Action<VLRule, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				// The handler is SDActionArity2V3 because the success delegate is Action<VLRule,
				// NSHttpUrlResponse>.
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V3.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			// The device id is the only string here, so only one native string has to be released
			// after the send.
			var __deviceId = NSString.CreateNative (deviceId);
			// Neither the rule nor deviceId is checked in managed code. A null rule is sent as
			// nil, and the device id travels as the temporary NSString made above.
			Messaging.void_objc_msgSend_IntPtr_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("createRule:forDevice:onSuccess:onFailure:"), rule == null ? IntPtr.Zero : rule.Handle, __deviceId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Creates a subscription for a device, with the same argument layout as CreateRule.
		/// Success delivers a VLSubscription through SDActionArity2V4, the handler that
		/// EditSubscription and GetSubscriptionWithId also use.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("createSubscription:forDevice:onSuccess:onFailure:")]
		public void CreateSubscription (VLSubscription subscription, string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V4))] System.Action<VLSubscription, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				// SDActionArity2V4 is tied to Action<VLSubscription, NSHttpUrlResponse>. Every
				// wrapper here whose success reports a single subscription uses it.
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V4.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __deviceId = NSString.CreateNative (deviceId);
			// The helper suffix IntPtr_NSString_IntPtr_IntPtr maps one to one onto subscription
			// handle, device id, success block and failure block.
			Messaging.void_objc_msgSend_IntPtr_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("createSubscription:forDevice:onSuccess:onFailure:"), subscription == null ? IntPtr.Zero : subscription.Handle, __deviceId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Deletes an odometer trigger by id. The only data argument is the id string. Success
		/// carries just the NSHttpUrlResponse, so it uses the one-argument SDActionArity1V0 handler
		/// that all four delete wrappers share.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("deleteOdometerTriggerWithId:onSuccess:onFailure:")]
		public void DeleteOdometerTriggerWithId (string odometerTriggerId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity1V0))] System.Action<Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				// A delete has no object to return, so the success delegate takes only the
				// response and needs the one-argument handler rather than a two-argument one.
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity1V0.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			// CreateNative is called after both blocks are built. The id string only has to exist
			// before the send below.
			var __odometerTriggerId = NSString.CreateNative (odometerTriggerId);
			// The id is the first selector argument, so the helper name starts with NSString.
			// Passing null as the success delegate still sends the failure block, because the two
			// slots are set up independently.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("deleteOdometerTriggerWithId:onSuccess:onFailure:"), __odometerTriggerId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__odometerTriggerId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Deletes an odometer by id and is marshaled exactly like DeleteOdometerTriggerWithId.
		/// Only the selector string differs, and it must stay identical to the Export name so the
		/// send reaches the native method the attribute declares.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("deleteOdometerWithId:onSuccess:onFailure:")]
		public void DeleteOdometerWithId (string odometerId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity1V0))] System.Action<Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity1V0.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __odometerId = NSString.CreateNative (odometerId);
			// Three arguments follow the receiver: the id string handle and the two block
			// pointers, matching the three colons in deleteOdometerWithId:onSuccess:onFailure:.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("deleteOdometerWithId:onSuccess:onFailure:"), __odometerId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			// Each release and each cleanup touches only its own resource, so one of them can run
			// even when the others have nothing to do.
			NSString.ReleaseNative (__odometerId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Deletes a rule by id. It has the same shape as the other delete wrappers: a success
		/// block that gets only the response, plus the shared failure block.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("deleteRuleWithId:onSuccess:onFailure:")]
		public void DeleteRuleWithId (string ruleId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity1V0))] System.Action<Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity1V0.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			// A null ruleId produces a zero string handle, so the native method receives nil for
			// the id rather than a managed exception being raised here.
			var __ruleId = NSString.CreateNative (ruleId);
			// The selector string is looked up through Selector.GetHandle on every call, and it
			// has to match the Export attribute on this method letter for letter.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("deleteRuleWithId:onSuccess:onFailure:"), __ruleId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__ruleId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Deletes a subscription by id. The parameter is spelled subscriptionID here, while the
		/// read wrappers spell it subscriptionId; this matters only to callers that use named
		/// arguments, which are case sensitive.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("deleteSubscriptionWithId:onSuccess:onFailure:")]
		public void DeleteSubscriptionWithId (string subscriptionID, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity1V0))] System.Action<Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity1V0.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			// The id becomes a temporary native string that lives only until the send returns.
			var __subscriptionID = NSString.CreateNative (subscriptionID);
			// Three arguments follow the receiver, matching the three colons in
			// deleteSubscriptionWithId:onSuccess:onFailure:.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("deleteSubscriptionWithId:onSuccess:onFailure:"), __subscriptionID, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__subscriptionID);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Updates a subscription using only the object itself. Unlike CreateSubscription there is
		/// no device id, so no native strings are created, and the only cleanup is for the two
		/// blocks.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("editSubscription:onSuccess:onFailure:")]
		public void EditSubscription (VLSubscription subscription, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V4))] System.Action<VLSubscription, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				// This uses the same SDActionArity2V4 handler as CreateSubscription, because
				// success again reports a VLSubscription with the response.
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V4.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			// All three arguments are pointers, hence the IntPtr_IntPtr_IntPtr helper. A null
			// subscription is sent as nil.
			Messaging.void_objc_msgSend_IntPtr_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("editSubscription:onSuccess:onFailure:"), subscription == null ? IntPtr.Zero : subscription.Handle, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Fetches a device's capabilities. Unlike the typed getters, success delivers an untyped
		/// NSDictionary through the SDActionArity2V5 handler, which the StartConnectionWithRequest
		/// and StartWithHost wrappers share.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getDeviceCapabilitiesWithId:onSuccess:onFailure:")]
		public void GetDeviceCapabilitiesWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V5))] System.Action<Foundation.NSDictionary, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				// SDActionArity2V5 belongs to Action<NSDictionary, NSHttpUrlResponse>, so the
				// caller reads the returned values out of the dictionary rather than from a typed
				// object.
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V5.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __deviceId = NSString.CreateNative (deviceId);
			// This is the standard single-id layout: id string, success block, failure block.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getDeviceCapabilitiesWithId:onSuccess:onFailure:"), __deviceId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Fetches one device as a VLDevice. It has the same single-id layout as
		/// GetDeviceCapabilitiesWithId and differs only in the selector and in the success handler,
		/// SDActionArity2V6.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getDeviceWithId:onSuccess:onFailure:")]
		public void GetDeviceWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V6))] System.Action<VLDevice, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V6.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __deviceId = NSString.CreateNative (deviceId);
			// The device id string is the only non-block argument, so the three-argument
			// NSString_IntPtr_IntPtr helper applies.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getDeviceWithId:onSuccess:onFailure:"), __deviceId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Lists devices with no query arguments, and success delivers a VLDevicePager. The
		/// selector has only the two block slots, so no strings are marshaled and the helper takes
		/// just two pointers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getDevicesOnSuccess:onFailure:")]
		public void GetDevicesOnSuccess ([ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V7))] System.Action<VLDevicePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				// SDActionArity2V7 is the pager handler this method shares with
				// GetDevicesWithLimit, since both report a VLDevicePager.
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V7.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			// If both delegates are null, the message is still sent, with nil in both block slots.
			// The managed side then has no callback through which to receive any result.
			Messaging.void_objc_msgSend_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getDevicesOnSuccess:onFailure:"), (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Paged variant of GetDevicesOnSuccess. limit and offset are NSNumber objects rather than
		/// integers, so either can be left out by passing null, which reaches the native side as
		/// nil. Success uses the same pager handler, SDActionArity2V7.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getDevicesWithLimit:offset:onSuccess:onFailure:")]
		public void GetDevicesWithLimit (Foundation.NSNumber limit, Foundation.NSNumber offset, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V7))] System.Action<VLDevicePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V7.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			// Example: limit = NSNumber 20 and offset = null are sent as limit.Handle and
			// IntPtr.Zero, so the native method gets 20 and nil. What nil means for paging is
			// decided by the native code.
			Messaging.void_objc_msgSend_IntPtr_IntPtr_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getDevicesWithLimit:offset:onSuccess:onFailure:"), limit == null ? IntPtr.Zero : limit.Handle, offset == null ? IntPtr.Zero : offset.Handle, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Lists distances for a vehicle. The argument is a vehicle id rather than a device id, and
		/// success delivers a VLDistancePager through SDActionArity2V8.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getDistancesForVehicleWithId:onSuccess:onFailure:")]
		public void GetDistancesForVehicleWithId (string vehicleId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V8))] System.Action<VLDistancePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V8.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __vehicleId = NSString.CreateNative (vehicleId);
			// The vehicle id travels as a temporary NSString and is released as soon as the send
			// returns.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getDistancesForVehicleWithId:onSuccess:onFailure:"), __vehicleId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__vehicleId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Overload that narrows the distance query with a VLTimeSeries. The time series sits
		/// between the id and the blocks, so the helper takes one more IntPtr than the id-only
		/// overload, and a null timeSeries is sent as nil.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getDistancesForVehicleWithId:timeSeries:onSuccess:onFailure:")]
		public void GetDistancesForVehicleWithId (string vehicleId, VLTimeSeries timeSeries, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V8))] System.Action<VLDistancePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V8.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __vehicleId = NSString.CreateNative (vehicleId);
			// This overload sends getDistancesForVehicleWithId:timeSeries:onSuccess:onFailure:,
			// which is a different native selector from the id-only form. Passing a null
			// timeSeries here is therefore not the same call as using the other overload.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getDistancesForVehicleWithId:timeSeries:onSuccess:onFailure:"), __vehicleId, timeSeries == null ? IntPtr.Zero : timeSeries.Handle, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__vehicleId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Fetches a single event by id and reports it as a VLEvent through SDActionArity2V9. The
		/// layout is the standard id string followed by the two blocks.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getEventWithId:onSuccess:onFailure:")]
		public void GetEventWithId (string eventId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V9))] System.Action<VLEvent, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V9.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __eventId = NSString.CreateNative (eventId);
			// The event id is the first and only data argument, which is why the
			// NSString_IntPtr_IntPtr helper fits.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getEventWithId:onSuccess:onFailure:"), __eventId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__eventId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Lists a device's events with no filters and delivers a VLEventPager through
		/// SDActionArity2V10. Both event-listing overloads share that success handler.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getEventsForDeviceWithId:onSuccess:onFailure:")]
		public void GetEventsForDeviceWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V10))] System.Action<VLEventPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V10.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __deviceId = NSString.CreateNative (deviceId);
			// This is the unfiltered selector. Filters are only available through the overload
			// below, which sends a different selector.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getEventsForDeviceWithId:onSuccess:onFailure:"), __deviceId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Filtered event listing. limit is an NSNumber, and until and since are NSDate objects,
		/// each sent as nil when null. sortDirection is a string converted to a temporary NSString.
		/// No managed code checks that since comes before until or that sortDirection has any
		/// particular value; everything is forwarded as given.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getEventsForDeviceWithId:limit:until:since:sortDirection:onSuccess:onFailure:")]
		public void GetEventsForDeviceWithId (string deviceId, Foundation.NSNumber limit, Foundation.NSDate until, Foundation.NSDate since, string sortDirection, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V10))] System.Action<VLEventPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V10.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			// Two native strings are created here, and both are released after the send. Adding
			// another string argument means adding a matching ReleaseNative below.
			var __deviceId = NSString.CreateNative (deviceId);
			var __sortDirection = NSString.CreateNative (sortDirection);
			// Seven arguments follow the receiver, in selector order: device id, limit, until,
			// since, sortDirection, success block, failure block. The helper suffix lists the same
			// seven kinds.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr_IntPtr_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getEventsForDeviceWithId:limit:until:since:sortDirection:onSuccess:onFailure:"), __deviceId, limit == null ? IntPtr.Zero : limit.Handle, until == null ? IntPtr.Zero : until.Handle, since == null ? IntPtr.Zero : since.Handle, __sortDirection, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			// sortDirection is released even when it was null, because its handle is then zero and
			// releasing it does nothing.
			NSString.ReleaseNative (__sortDirection);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Fetches the latest vehicle for a device, reported as a VLVehicle through
		/// SDActionArity2V11. GetVehiclesForDeviceWithId, by contrast, reports a VLVehiclePager.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getLatestVehicleForDeviceWithId:onSuccess:onFailure:")]
		public void GetLatestVehicleForDeviceWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V11))] System.Action<VLVehicle, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V11.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __deviceId = NSString.CreateNative (deviceId);
			// The single device id goes in the first slot, followed by the two block pointers.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getLatestVehicleForDeviceWithId:onSuccess:onFailure:"), __deviceId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Location listings come in three overloads, and all use the VLLocationPager success
		/// handler SDActionArity2V12: id only; id plus VLTimeSeries; and id plus limit, until,
		/// since and sortDirection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getLocationsForDeviceWithId:onSuccess:onFailure:")]
		public void GetLocationsForDeviceWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V12))] System.Action<VLLocationPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V12.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __deviceId = NSString.CreateNative (deviceId);
			// This id-only form sends its own selector and applies no time bounds from the managed
			// side.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getLocationsForDeviceWithId:onSuccess:onFailure:"), __deviceId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Time-series overload. The VLTimeSeries handle takes the second slot and is nil when
		/// null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getLocationsForDeviceWithId:timeSeries:onSuccess:onFailure:")]
		public void GetLocationsForDeviceWithId (string deviceId, VLTimeSeries timeSeries, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V12))] System.Action<VLLocationPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V12.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __deviceId = NSString.CreateNative (deviceId);
			// The helper NSString_IntPtr_IntPtr_IntPtr is the same one every time-series overload
			// in this class uses: id string, time series, two blocks.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getLocationsForDeviceWithId:timeSeries:onSuccess:onFailure:"), __deviceId, timeSeries == null ? IntPtr.Zero : timeSeries.Handle, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Explicit-filter overload. It matches the filtered GetEventsForDeviceWithId argument for
		/// argument, so the same seven-argument helper is reused.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getLocationsForDeviceWithId:limit:until:since:sortDirection:onSuccess:onFailure:")]
		public void GetLocationsForDeviceWithId (string deviceId, Foundation.NSNumber limit, Foundation.NSDate until, Foundation.NSDate since, string sortDirection, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V12))] System.Action<VLLocationPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V12.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			// The device id and sortDirection are the two strings to convert. limit, until and
			// since are already NSObjects and are passed by handle.
			var __deviceId = NSString.CreateNative (deviceId);
			var __sortDirection = NSString.CreateNative (sortDirection);
			// Example: limit 50, until null, since an NSDate, sortDirection null gives the native
			// method 50, nil, that date, nil, and then the two blocks.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr_IntPtr_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getLocationsForDeviceWithId:limit:until:since:sortDirection:onSuccess:onFailure:"), __deviceId, limit == null ? IntPtr.Zero : limit.Handle, until == null ? IntPtr.Zero : until.Handle, since == null ? IntPtr.Zero : since.Handle, __sortDirection, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			NSString.ReleaseNative (__sortDirection);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Fetches one notification as a VLNotification through SDActionArity2V13, using the
		/// standard single-id layout.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getNotificationWithId:onSuccess:onFailure:")]
		public void GetNotificationWithId (string notificationId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V13))] System.Action<VLNotification, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V13.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __notificationId = NSString.CreateNative (notificationId);
			// The notification id is the only string, so only one native string is released
			// afterwards.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getNotificationWithId:onSuccess:onFailure:"), __notificationId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__notificationId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Notifications can be listed by event id or by subscription id, each with or without a
		/// VLTimeSeries. All four forms deliver a VLNotificationPager through SDActionArity2V14.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getNotificationsForEventWithId:onSuccess:onFailure:")]
		public void GetNotificationsForEventWithId (string eventId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V14))] System.Action<VLNotificationPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V14.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __eventId = NSString.CreateNative (eventId);
			// This is the event-based, untimed selector. The id passed here is an event id, not a
			// notification id.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getNotificationsForEventWithId:onSuccess:onFailure:"), __eventId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__eventId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Event-based listing bounded by a VLTimeSeries. A null time series is sent as nil in the
		/// second slot.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getNotificationsForEventWithId:timeSeries:onSuccess:onFailure:")]
		public void GetNotificationsForEventWithId (string eventId, VLTimeSeries timeSeries, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V14))] System.Action<VLNotificationPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V14.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __eventId = NSString.CreateNative (eventId);
			// The time series is passed by handle, so any changes a caller makes to that object
			// are visible to the native side only to the extent the native method reads it during
			// or after the call.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getNotificationsForEventWithId:timeSeries:onSuccess:onFailure:"), __eventId, timeSeries == null ? IntPtr.Zero : timeSeries.Handle, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__eventId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Subscription-based listing with no time bounds. Its success handler is the same as for
		/// the event-based forms.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getNotificationsForSubscriptionWithId:onSuccess:onFailure:")]
		public void GetNotificationsForSubscriptionWithId (string subscriptionId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V14))] System.Action<VLNotificationPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V14.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __subscriptionId = NSString.CreateNative (subscriptionId);
			// The subscription id fills the first slot of
			// getNotificationsForSubscriptionWithId:onSuccess:onFailure:.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getNotificationsForSubscriptionWithId:onSuccess:onFailure:"), __subscriptionId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__subscriptionId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Subscription-based listing bounded by a VLTimeSeries, marshaled like the event-based
		/// time-series overload.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getNotificationsForSubscriptionWithId:timeSeries:onSuccess:onFailure:")]
		public void GetNotificationsForSubscriptionWithId (string subscriptionId, VLTimeSeries timeSeries, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V14))] System.Action<VLNotificationPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V14.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __subscriptionId = NSString.CreateNative (subscriptionId);
			// Four arguments follow the receiver: the subscription id, the time series handle or
			// nil, and the two blocks.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getNotificationsForSubscriptionWithId:timeSeries:onSuccess:onFailure:"), __subscriptionId, timeSeries == null ? IntPtr.Zero : timeSeries.Handle, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__subscriptionId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Fetches one odometer trigger. It reuses SDActionArity2V2 because its success delegate
		/// has the same type as CreateOdometerTrigger's.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getOdometerTriggerWithId:onSuccess:onFailure:")]
		public void GetOdometerTriggerWithId (string odometerTriggerId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V2))] System.Action<VLOdometerTrigger, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V2.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __odometerTriggerId = NSString.CreateNative (odometerTriggerId);
			// The trigger id is the only data argument, and it is released right after the send.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getOdometerTriggerWithId:onSuccess:onFailure:"), __odometerTriggerId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__odometerTriggerId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Lists odometer triggers for a vehicle within a time series. The selector here is written
		/// with onSucess: as shown, and so is the id-only overload below. The Export string and the
		/// GetHandle string must match the native selector letter for letter, or the message would
		/// not reach the intended method.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getOdometerTriggersForVehicleWithId:timeSeries:onSucess:onFailure:")]
		public void GetOdometerTriggersForVehicleWithId (string vehicleId, VLTimeSeries timeSeries, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V15))] System.Action<VLOdometerTriggerPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				// SDActionArity2V15 is the handler for Action<VLOdometerTriggerPager,
				// NSHttpUrlResponse>, shared by both trigger-listing overloads.
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V15.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __vehicleId = NSString.CreateNative (vehicleId);
			// Example: with vehicleId "v1" and timeSeries null, the native method receives an
			// NSString for v1, nil, and then the two block pointers.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getOdometerTriggersForVehicleWithId:timeSeries:onSucess:onFailure:"), __vehicleId, timeSeries == null ? IntPtr.Zero : timeSeries.Handle, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__vehicleId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Id-only overload of the trigger listing. The selector again contains onSucess: exactly
		/// as written in the Export attribute.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getOdometerTriggersForVehicleWithId:onSucess:onFailure:")]
		public void GetOdometerTriggersForVehicleWithId (string vehicleId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V15))] System.Action<VLOdometerTriggerPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V15.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __vehicleId = NSString.CreateNative (vehicleId);
			// Three arguments follow the receiver: the vehicle id string and the two block
			// pointers.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getOdometerTriggersForVehicleWithId:onSucess:onFailure:"), __vehicleId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__vehicleId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Fetches one odometer by id. SDActionArity2V1 is the handler CreateOdometer uses for the
		/// same VLOdometer success type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getOdometerWithId:onSuccess:onFailure:")]
		public void GetOdometerWithId (string odometerId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V1))] System.Action<VLOdometer, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V1.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __odometerId = NSString.CreateNative (odometerId);
			// The odometer id travels as a temporary native string and is released once the send
			// returns.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getOdometerWithId:onSuccess:onFailure:"), __odometerId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__odometerId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Lists odometers for a vehicle within a time series and delivers a VLOdometerPager
		/// through SDActionArity2V16. This selector contains onSucess: as written.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getOdometersForVehicleWithId:timeSeries:onSucess:onFailure:")]
		public void GetOdometersForVehicleWithId (string vehicleId, VLTimeSeries timeSeries, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V16))] System.Action<VLOdometerPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V16.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __vehicleId = NSString.CreateNative (vehicleId);
			// A null timeSeries is sent as nil, which still selects this time-series method rather
			// than the id-only one.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getOdometersForVehicleWithId:timeSeries:onSucess:onFailure:"), __vehicleId, timeSeries == null ? IntPtr.Zero : timeSeries.Handle, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__vehicleId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Id-only overload of the odometer listing. Unlike its time-series sibling, this selector
		/// spells onSuccess:, so the two selector strings cannot be produced from one shared
		/// pattern.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getOdometersForVehicleWithId:onSuccess:onFailure:")]
		public void GetOdometersForVehicleWithId (string vehicleId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V16))] System.Action<VLOdometerPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V16.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __vehicleId = NSString.CreateNative (vehicleId);
			// The selector string here must stay identical to the Export attribute above; the
			// helper only forwards it.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getOdometersForVehicleWithId:onSuccess:onFailure:"), __vehicleId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__vehicleId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Fetches one rule as a VLRule through SDActionArity2V3, the same handler CreateRule uses.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getRuleWithId:onSuccess:onFailure:")]
		public void GetRuleWithId (string ruleId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V3))] System.Action<VLRule, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V3.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __ruleId = NSString.CreateNative (ruleId);
			// The rule id fills the only id slot, followed by the two block pointers.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getRuleWithId:onSuccess:onFailure:"), __ruleId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__ruleId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Lists a device's rules as a VLRulePager through SDActionArity2V17, with no paging
		/// arguments.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getRulesForDeviceWithId:onSuccess:onFailure:")]
		public void GetRulesForDeviceWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V17))] System.Action<VLRulePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V17.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __deviceId = NSString.CreateNative (deviceId);
			// This untimed, unpaged selector is separate from the limit and offset form below.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getRulesForDeviceWithId:onSuccess:onFailure:"), __deviceId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Paged rule listing. limit and offset are NSNumber objects, and each is sent as nil when
		/// null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getRulesForDeviceWithId:limit:offset:onSuccess:onFailure:")]
		public void GetRulesForDeviceWithId (string deviceId, Foundation.NSNumber limit, Foundation.NSNumber offset, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V17))] System.Action<VLRulePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V17.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __deviceId = NSString.CreateNative (deviceId);
			// Example: deviceId "d", limit 10, offset 30 sends an NSString for d, then the two
			// number handles, then the blocks. Five arguments follow the receiver, matching the
			// helper's five-part suffix.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getRulesForDeviceWithId:limit:offset:onSuccess:onFailure:"), __deviceId, limit == null ? IntPtr.Zero : limit.Handle, offset == null ? IntPtr.Zero : offset.Handle, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Fetches snapshots for a device, limited to the given fields string. Success delivers a
		/// VLSnapshotPager through SDActionArity2V18, which all three snapshot overloads share.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getSnapshotsForDeviceWithId:fields:onSuccess:onFailure:")]
		public void GetSnapshotsForDeviceWithId (string deviceId, string fields, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V18))] System.Action<VLSnapshotPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V18.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __deviceId = NSString.CreateNative (deviceId);
			// fields is a second plain string, so it gets its own temporary NSString and its own
			// release below.
			var __fields = NSString.CreateNative (fields);
			// The two strings come first in selector order, device id then fields, followed by the
			// blocks. This is why the helper starts with NSString_NSString.
			Messaging.void_objc_msgSend_NSString_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getSnapshotsForDeviceWithId:fields:onSuccess:onFailure:"), __deviceId, __fields, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			NSString.ReleaseNative (__fields);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Snapshot listing with fields and a VLTimeSeries. The time series follows the two strings
		/// and is nil when null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getSnapshotsForDeviceWithId:fields:timeSeries:onSuccess:onFailure:")]
		public void GetSnapshotsForDeviceWithId (string deviceId, string fields, VLTimeSeries timeSeries, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V18))] System.Action<VLSnapshotPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V18.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __deviceId = NSString.CreateNative (deviceId);
			var __fields = NSString.CreateNative (fields);
			// Five arguments follow the receiver: device id, fields, time series, success block,
			// failure block.
			Messaging.void_objc_msgSend_NSString_NSString_IntPtr_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getSnapshotsForDeviceWithId:fields:timeSeries:onSuccess:onFailure:"), __deviceId, __fields, timeSeries == null ? IntPtr.Zero : timeSeries.Handle, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			// Both temporary strings are released only after the native method has returned.
			NSString.ReleaseNative (__fields);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Snapshot listing with explicit filters. This is the widest call in the class: two
		/// leading strings, limit, until, since, sortDirection, and the two blocks.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getSnapshotsForDeviceWithId:fields:limit:until:since:sortDirection:onSuccess:onFailure:")]
		public void GetSnapshotsForDeviceWithId (string deviceId, string fields, Foundation.NSNumber limit, Foundation.NSDate until, Foundation.NSDate since, string sortDirection, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V18))] System.Action<VLSnapshotPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V18.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			// Three native strings are created here: device id, fields and sortDirection. Each has
			// a matching ReleaseNative after the send.
			var __deviceId = NSString.CreateNative (deviceId);
			var __fields = NSString.CreateNative (fields);
			var __sortDirection = NSString.CreateNative (sortDirection);
			// The helper suffix NSString_NSString_IntPtr_IntPtr_IntPtr_NSString_IntPtr_IntPtr
			// lists the eight arguments in selector order. Inserting or reordering an argument
			// requires a helper whose suffix matches position by position.
			Messaging.void_objc_msgSend_NSString_NSString_IntPtr_IntPtr_IntPtr_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getSnapshotsForDeviceWithId:fields:limit:until:since:sortDirection:onSuccess:onFailure:"), __deviceId, __fields, limit == null ? IntPtr.Zero : limit.Handle, until == null ? IntPtr.Zero : until.Handle, since == null ? IntPtr.Zero : since.Handle, __sortDirection, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			NSString.ReleaseNative (__fields);
			// sortDirection is released last, but the order of these three releases does not
			// matter because each frees an independent string.
			NSString.ReleaseNative (__sortDirection);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Fetches one subscription as a VLSubscription through SDActionArity2V4, the handler
		/// shared with CreateSubscription and EditSubscription.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getSubscriptionWithId:onSuccess:onFailure:")]
		public void GetSubscriptionWithId (string subscriptionId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V4))] System.Action<VLSubscription, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V4.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __subscriptionId = NSString.CreateNative (subscriptionId);
			// The subscription id fills the first slot, followed by the two block pointers.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getSubscriptionWithId:onSuccess:onFailure:"), __subscriptionId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__subscriptionId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Lists a device's subscriptions as a VLSubscriptionPager through SDActionArity2V19, with
		/// no paging arguments.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getSubscriptionsForDeviceWithId:onSuccess:onFailure:")]
		public void GetSubscriptionsForDeviceWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V19))] System.Action<VLSubscriptionPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V19.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __deviceId = NSString.CreateNative (deviceId);
			// The device id travels as a temporary native string for the duration of the send.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getSubscriptionsForDeviceWithId:onSuccess:onFailure:"), __deviceId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Paged subscription listing. It uses the same layout as the paged rule listing, with
		/// nullable NSNumber limit and offset.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getSubscriptionsForDeviceWithId:limit:offset:onSuccess:onFailure:")]
		public void GetSubscriptionsForDeviceWithId (string deviceId, Foundation.NSNumber limit, Foundation.NSNumber offset, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V19))] System.Action<VLSubscriptionPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V19.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __deviceId = NSString.CreateNative (deviceId);
			// Null limit or offset values are sent as nil and leave the paging defaults to the
			// native method.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getSubscriptionsForDeviceWithId:limit:offset:onSuccess:onFailure:"), __deviceId, limit == null ? IntPtr.Zero : limit.Handle, offset == null ? IntPtr.Zero : offset.Handle, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Fetches one telemetry message as a VLTelemetryMessage through SDActionArity2V20.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getTelemetryMessageWithId:onSuccess:onFailure:")]
		public void GetTelemetryMessageWithId (string messageId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V20))] System.Action<VLTelemetryMessage, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V20.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __messageId = NSString.CreateNative (messageId);
			// The message id is the only data argument, so the three-argument helper applies.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getTelemetryMessageWithId:onSuccess:onFailure:"), __messageId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__messageId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Lists a device's telemetry messages with no filters, delivering a
		/// VLTelemetryMessagePager through SDActionArity2V21. All three telemetry-listing overloads
		/// share this handler.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getTelemetryMessagesForDeviceWithId:onSuccess:onFailure:")]
		public void GetTelemetryMessagesForDeviceWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V21))] System.Action<VLTelemetryMessagePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V21.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __deviceId = NSString.CreateNative (deviceId);
			// This unfiltered selector differs from the time-series and explicit-filter forms that
			// follow.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getTelemetryMessagesForDeviceWithId:onSuccess:onFailure:"), __deviceId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Telemetry listing bounded by a VLTimeSeries, sent as nil when null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getTelemetryMessagesForDeviceWithId:timeSeries:onSuccess:onFailure:")]
		public void GetTelemetryMessagesForDeviceWithId (string deviceId, VLTimeSeries timeSeries, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V21))] System.Action<VLTelemetryMessagePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V21.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __deviceId = NSString.CreateNative (deviceId);
			// Four arguments follow the receiver: device id, time series, and the two blocks.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getTelemetryMessagesForDeviceWithId:timeSeries:onSuccess:onFailure:"), __deviceId, timeSeries == null ? IntPtr.Zero : timeSeries.Handle, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Telemetry listing with explicit filters, marshaled like the filtered event and location
		/// listings: NSNumber limit, NSDate until and since, and string sortDirection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getTelemetryMessagesForDeviceWithId:limit:until:since:sortDirection:onSuccess:onFailure:")]
		public void GetTelemetryMessagesForDeviceWithId (string deviceId, Foundation.NSNumber limit, Foundation.NSDate until, Foundation.NSDate since, string sortDirection, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V21))] System.Action<VLTelemetryMessagePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V21.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			// Two temporary strings are needed here, device id and sortDirection. Both are
			// released after the send.
			var __deviceId = NSString.CreateNative (deviceId);
			var __sortDirection = NSString.CreateNative (sortDirection);
			// Example: until and since both null, with limit 100, gives the native method 100, nil
			// and nil for the three middle arguments.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr_IntPtr_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getTelemetryMessagesForDeviceWithId:limit:until:since:sortDirection:onSuccess:onFailure:"), __deviceId, limit == null ? IntPtr.Zero : limit.Handle, until == null ? IntPtr.Zero : until.Handle, since == null ? IntPtr.Zero : since.Handle, __sortDirection, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			NSString.ReleaseNative (__sortDirection);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Fetches one trip as a VLTrip through SDActionArity2V22. The deviceId parameter fills the
		/// only id slot of getTripWithId:, so callers pass in it the id that selector expects.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getTripWithId:onSuccess:onFailure:")]
		public void GetTripWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V22))] System.Action<VLTrip, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V22.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __deviceId = NSString.CreateNative (deviceId);
			// The single string goes first in the selector, followed by the two block pointers.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getTripWithId:onSuccess:onFailure:"), __deviceId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Lists a device's trips as a VLTripPager through SDActionArity2V23. The device and
		/// vehicle trip listings, with or without time series, all use that handler.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getTripsForDeviceWithId:onSuccess:onFailure:")]
		public void GetTripsForDeviceWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V23))] System.Action<VLTripPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V23.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __deviceId = NSString.CreateNative (deviceId);
			// This is the id-only device selector; the time-series form below sends a different
			// selector.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getTripsForDeviceWithId:onSuccess:onFailure:"), __deviceId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Device trip listing bounded by a VLTimeSeries, sent as nil when null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getTripsForDeviceWithId:timeSeries:onSuccess:onFailure:")]
		public void GetTripsForDeviceWithId (string deviceId, VLTimeSeries timeSeries, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V23))] System.Action<VLTripPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V23.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __deviceId = NSString.CreateNative (deviceId);
			// Four arguments follow the receiver: device id, time series, and the two blocks.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getTripsForDeviceWithId:timeSeries:onSuccess:onFailure:"), __deviceId, timeSeries == null ? IntPtr.Zero : timeSeries.Handle, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Lists trips for a vehicle instead of a device, with the same VLTripPager success handler
		/// as the device trip listings.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getTripsForVehicleWithId:onSuccess:onFailure:")]
		public void GetTripsForVehicleWithId (string vehicleId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V23))] System.Action<VLTripPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V23.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __vehicleId = NSString.CreateNative (vehicleId);
			// The vehicle id travels as a temporary native string for the duration of the send.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getTripsForVehicleWithId:onSuccess:onFailure:"), __vehicleId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__vehicleId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Vehicle trip listing bounded by a VLTimeSeries, marshaled like the device time-series
		/// overload.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getTripsForVehicleWithId:timeSeries:onSuccess:onFailure:")]
		public void GetTripsForVehicleWithId (string vehicleId, VLTimeSeries timeSeries, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V23))] System.Action<VLTripPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V23.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __vehicleId = NSString.CreateNative (vehicleId);
			// The time series handle takes the second slot, and the blocks follow.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getTripsForVehicleWithId:timeSeries:onSuccess:onFailure:"), __vehicleId, timeSeries == null ? IntPtr.Zero : timeSeries.Handle, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__vehicleId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Fetches the current user as a VLUser through SDActionArity2V24. The selector carries no
		/// id or query argument, so only the two blocks are passed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getUserOnSuccess:onFailure:")]
		public void GetUserOnSuccess ([ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V24))] System.Action<VLUser, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V24.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			// With no strings to marshal, block cleanup is the only step after the send.
			Messaging.void_objc_msgSend_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getUserOnSuccess:onFailure:"), (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Lists vehicles for a device as a VLVehiclePager through SDActionArity2V25, with no
		/// paging arguments.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getVehiclesForDeviceWithId:onSuccess:onFailure:")]
		public void GetVehiclesForDeviceWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V25))] System.Action<VLVehiclePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V25.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __deviceId = NSString.CreateNative (deviceId);
			// This unpaged selector is separate from the limit and offset form below.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getVehiclesForDeviceWithId:onSuccess:onFailure:"), __deviceId, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Paged vehicle listing. limit and offset are nullable NSNumber objects, sent as nil when
		/// null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getVehiclesForDeviceWithId:limit:offset:onSuccess:onFailure:")]
		public void GetVehiclesForDeviceWithId (string deviceId, Foundation.NSNumber limit, Foundation.NSNumber offset, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V25))] System.Action<VLVehiclePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V25.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			var __deviceId = NSString.CreateNative (deviceId);
			// Five arguments follow the receiver: device id, limit, offset, success block, failure
			// block.
			Messaging.void_objc_msgSend_NSString_IntPtr_IntPtr_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("getVehiclesForDeviceWithId:limit:offset:onSuccess:onFailure:"), __deviceId, limit == null ? IntPtr.Zero : limit.Handle, offset == null ? IntPtr.Zero : offset.Handle, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__deviceId);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Registers a handler that native code can call with the service and an NSError. The block
		/// literal lives on this stack frame and is cleaned up as soon as the setter returns, and
		/// no managed field keeps the delegate, so for the handler to fire later the native side
		/// must have copied the block during this call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("setAccessTokenExpirationHandler:")]
		public void SetAccessTokenExpirationHandler ([ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V26))] System.Action<VLService, Foundation.NSError> handler)
		{
			var block_handler = new BlockLiteral ();
			BlockLiteral* block_ptr_handler = null;
			if (handler != null) {
				// SDActionArity2V26 belongs to Action<VLService, NSError>. That shape differs from
				// the request callbacks, which receive an HTTP response.
				block_handler.SetupBlock (Trampolines.SDActionArity2V26.Handler, handler);
				block_ptr_handler = &block_handler;
			}
			// A null handler is sent as a nil block in the only argument slot.
			Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("setAccessTokenExpirationHandler:"), (IntPtr) block_ptr_handler);
			if (block_ptr_handler != null)
				block_ptr_handler->CleanupBlock ();
		}

		/// <summary>
		/// This property is write-only in the wrapper. It has no getter, so the value can be set
		/// but not read back from managed code, and the setter keeps no managed copy of the string.
		/// </summary>
		public string Host {
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[Foundation.Export ("setHost:", ObjCRuntime.ArgumentSemantic.Weak)]
			set {
				// The temporary NSString is released right after setHost: returns. A host that
				// must persist has to be kept by the native setter itself.
				var __value = NSString.CreateNative (value);
				Messaging.void_objc_msgSend_NSString (this.Handle, Selector.GetHandle ("setHost:"), __value);
				NSString.ReleaseNative (__value);
			}
		}

		/// <summary>
		/// Sends a prepared NSUrlRequest together with a method string, and success delivers an
		/// NSDictionary with the response. The success delegate is named onSuccessfulBlock here and
		/// in the longer StartWithHost overload, but it is marshaled exactly like onSuccessBlock
		/// elsewhere, through SDActionArity2V5.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("startConnectionWithRequest:method:onSuccess:onFailure:")]
		public void StartConnectionWithRequest (Foundation.NSUrlRequest request, string method, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V5))] System.Action<Foundation.NSDictionary, Foundation.NSHttpUrlResponse> onSuccessfulBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessfulBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessfulBlock = null;
			if (onSuccessfulBlock != null) {
				block_onSuccessfulBlock.SetupBlock (Trampolines.SDActionArity2V5.Handler, onSuccessfulBlock);
				block_ptr_onSuccessfulBlock = &block_onSuccessfulBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			// The method string is the only value converted to a native string. The request is
			// already an NSObject and is passed by handle.
			var __method = NSString.CreateNative (method);
			// A null request is sent as nil. Four arguments follow the receiver: request, method,
			// success block, failure block.
			Messaging.void_objc_msgSend_IntPtr_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("startConnectionWithRequest:method:onSuccess:onFailure:"), request == null ? IntPtr.Zero : request.Handle, __method, (IntPtr) block_ptr_onSuccessfulBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__method);
			if (block_ptr_onSuccessfulBlock != null)
				block_ptr_onSuccessfulBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Builds a request from host, path, a queries dictionary, a method string, a parameters
		/// dictionary and a token. The four strings become temporary NSStrings, and the two
		/// dictionaries are passed by handle, nil when null. The managed names differ from the
		/// selector labels in two places: dictParams fills the parameters: slot and method fills
		/// HTTPMethod:.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("startWithHost:path:queries:HTTPMethod:parameters:token:onSuccess:onFailure:")]
		public void StartWithHost (string host, string path, Foundation.NSDictionary queries, string method, Foundation.NSDictionary dictParams, string token, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V5))] System.Action<Foundation.NSDictionary, Foundation.NSHttpUrlResponse> onSuccessfulBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessfulBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessfulBlock = null;
			if (onSuccessfulBlock != null) {
				block_onSuccessfulBlock.SetupBlock (Trampolines.SDActionArity2V5.Handler, onSuccessfulBlock);
				block_ptr_onSuccessfulBlock = &block_onSuccessfulBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			// Four native strings are created here and four are released below, one ReleaseNative
			// for each CreateNative. A new string argument needs both.
			var __host = NSString.CreateNative (host);
			var __path = NSString.CreateNative (path);
			var __method = NSString.CreateNative (method);
			var __token = NSString.CreateNative (token);
			// Eight arguments follow the receiver, in this order: host, path, queries, method,
			// parameters, token and the two blocks. Reordering any of them means choosing a helper
			// whose suffix matches.
			Messaging.void_objc_msgSend_NSString_NSString_IntPtr_NSString_IntPtr_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("startWithHost:path:queries:HTTPMethod:parameters:token:onSuccess:onFailure:"), __host, __path, queries == null ? IntPtr.Zero : queries.Handle, __method, dictParams == null ? IntPtr.Zero : dictParams.Handle, __token, (IntPtr) block_ptr_onSuccessfulBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__host);
			NSString.ReleaseNative (__path);
			NSString.ReleaseNative (__method);
			// The token string is released like the others once the send has returned. Nothing in
			// managed code keeps a copy of it.
			NSString.ReleaseNative (__token);
			if (block_ptr_onSuccessfulBlock != null)
				block_ptr_onSuccessfulBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Two-string overload. The first string, named token, goes into the startWithHost: slot
		/// and requestUri into the requestUri: slot, each as a temporary NSString. Success delivers
		/// an NSDictionary, just as in the longer overload.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("startWithHost:requestUri:onSuccess:onFailure:")]
		public void StartWithHost (string token, string requestUri, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V5))] System.Action<Foundation.NSDictionary, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
			var block_onSuccessBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onSuccessBlock = null;
			if (onSuccessBlock != null) {
				block_onSuccessBlock.SetupBlock (Trampolines.SDActionArity2V5.Handler, onSuccessBlock);
				block_ptr_onSuccessBlock = &block_onSuccessBlock;
			}
			var block_onFailureBlock = new BlockLiteral ();
			BlockLiteral* block_ptr_onFailureBlock = null;
			if (onFailureBlock != null) {
				block_onFailureBlock.SetupBlock (Trampolines.SDActionArity3V0.Handler, onFailureBlock);
				block_ptr_onFailureBlock = &block_onFailureBlock;
			}
			// Both strings are converted before the send and released after it, in the same order
			// they were created.
			var __token = NSString.CreateNative (token);
			var __requestUri = NSString.CreateNative (requestUri);
			// Example: StartWithHost("a", "/b", ok, fail) sends NSStrings for a and /b as the
			// first two selector arguments, then the two block pointers.
			Messaging.void_objc_msgSend_NSString_NSString_IntPtr_IntPtr (this.Handle, Selector.GetHandle ("startWithHost:requestUri:onSuccess:onFailure:"), __token, __requestUri, (IntPtr) block_ptr_onSuccessBlock, (IntPtr) block_ptr_onFailureBlock);
			NSString.ReleaseNative (__token);
			NSString.ReleaseNative (__requestUri);
			if (block_ptr_onSuccessBlock != null)
				block_ptr_onSuccessBlock->CleanupBlock ();
			if (block_ptr_onFailureBlock != null)
				block_ptr_onFailureBlock->CleanupBlock ();
		}

		/// <summary>
		/// Hands a VLSession object to the native service. It is the only method here with neither
		/// strings nor blocks, so the wrapper is a single message send, and a null session is sent
		/// as nil.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("useSession:")]
		public void UseSession (VLSession session)
		{
			Messaging.void_objc_msgSend_IntPtr (this.Handle, Selector.GetHandle ("useSession:"), session == null ? IntPtr.Zero : session.Handle);
		}

		/// <summary>
		/// Runs once, before the type is first used, and resolves the native class named VLService
		/// by name, storing its handle in class_ptr.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static VLService ()
		{
			class_ptr = Class.GetHandle ("VLService");
		}
		/// <summary>
		/// Native class handle for VLService. In the code shown, only the static constructor
		/// assigns it.
		/// </summary>
		static IntPtr class_ptr;
	}
}
