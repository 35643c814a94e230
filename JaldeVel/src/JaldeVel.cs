/*
 * Wraps native Objective-C classes for sessions and login, paged fetching of snapshots, trips,
 * telemetry messages, subscriptions and vehicles, time-series query settings, user caching and
 * device management so C# can call them. Each class resolves its native class handle in a static
 * constructor. Instance members forward to the native object through Messaging sends on Handle,
 * and static members send to the class handle. Strings become temporary native strings that are
 * released after each send. Delegates are wrapped in block literals on the stack and cleaned up
 * once the send returns, and pager constructors skip base initialization and run exactly one
 * native init selector.
 */
using System;

using Foundation;
using ObjCRuntime;
using UIKit;

namespace JaldeVel
{
	[Register("VLSession", true)]
	public sealed partial class VLSession : NSObject
	{
		/// <summary>
		/// Resolves the native class by its registered name once, before the type is first used,
		/// and keeps it in class_ptr for the NSObject machinery and for any class-level sends.
		/// </summary>
		static VLSession ()
		{
			class_ptr = Class.GetHandle ("VLSession");
		}
	}
	// @interface VLSessionManager : NSObject
	[Register("VLSessionManager", true)]
	public sealed partial class VLSessionManager : NSObject
	{
		static VLSessionManager ()
		{
			class_ptr = Class.GetHandle ("VLSessionManager");
		}
		/// <summary>
		/// The user id goes over as a temporary native string and the completion as a block. When
		/// onCompletion is null, block_ptr stays null and the native method receives a nil block
		/// instead of a callback. The managed call returns as soon as the send returns, and the
		/// completion runs only when the native side invokes the block.
		/// </summary>
		[Export ("getSessionForUserWithId:completion:")]
		public unsafe void GetSessionForUserWithId (string userId, [BlockProxy (typeof (Trampolines.NIDAuthenticationCompletion))]AuthenticationCompletion onCompletion)
		{
			// The literal is a stack local. Its address is taken only after SetupBlock has bound
			// the trampoline handler to the delegate, and that address is valid only while this
			// method is running.
			var block_handler = new BlockLiteral ();
			BlockLiteral* block_ptr = null;
			if (onCompletion != null) {
				block_handler.SetupBlock (Trampolines.SDAuthenticationCompletion.Handler, onCompletion);
				block_ptr = &block_handler;
			}
			{
				// This native string exists only for the duration of the send. ReleaseNative frees
				// it straight after, on the managed side.
				var __userId = NSString.CreateNative (userId);
				Messaging.void_objc_msgSend_NSString_IntPtr (this.Handle, GetSessionForUserWithId_Handle, __userId, (IntPtr) block_ptr);
				NSString.ReleaseNative (__userId);
			}
			// Cleanup runs only when a block was actually set up, so a null onCompletion leaves
			// nothing to undo. It runs after the send has returned.
			if (block_ptr != null)
				block_ptr->CleanupBlock ();
		}
		/// <summary>
		/// A null url is sent as IntPtr.Zero, which is nil on the native side, rather than being
		/// rejected here.
		/// </summary>
		[Export ("handleCustomURL:")]
		public void HandleCustomURL (NSUrl url)
		{
			{
				Messaging.void_objc_msgSend_IntPtr (this.Handle, HandleCustomURL_Handle, url == null ? IntPtr.Zero : url.Handle);
			}
		}
		/// <summary>
		/// Builds two independent block literals, one for each delegate, so either callback may be
		/// null on its own. For example, a completion with a null onCancel sends one real block and
		/// one nil block.
		/// </summary>
		[Export ("loginWithCompletion:onCancel:")]
		public unsafe void LoginWithCompletion ([BlockProxy (typeof (Trampolines.NIDAuthenticationCompletion))]AuthenticationCompletion onCompletion, [BlockProxy (typeof (Trampolines.NIDAction))]Action onCancel)
		{
			var block_handler = new BlockLiteral ();
			BlockLiteral* block_ptr = null;
			if (onCompletion != null) {
				block_handler.SetupBlock (Trampolines.SDAuthenticationCompletion.Handler, onCompletion);
				block_ptr = &block_handler;
			}
			var onCancel_block_handler = new BlockLiteral ();
			BlockLiteral* onCancel_block_ptr = null;
			if (onCancel != null) {
				onCancel_block_handler.SetupBlock (Trampolines.SDAction.Handler, onCancel);
				onCancel_block_ptr = &onCancel_block_handler;
			}
			{
				// Both pointers are cast to IntPtr, so a null block pointer reaches the native
				// method as IntPtr.Zero.
				Messaging.void_objc_msgSend_IntPtr_IntPtr (this.Handle, LoginWithCompletionOnCancel_Handle, (IntPtr) block_ptr, (IntPtr) onCancel_block_ptr);
			}
			// Each literal is cleaned up separately and only if it was set up, mirroring the two
			// independent null checks before the send.
			if (block_ptr != null)
				block_ptr->CleanupBlock ();
			if (onCancel_block_ptr != null)
				onCancel_block_ptr->CleanupBlock ();
		}
		/// <summary>
		/// Has a setter only. Assigning converts the value to a temporary native string, sends
		/// setClientId:, and releases the string immediately after the send.
		/// </summary>
		public string ClientId {
			[Export ("setClientId:", ArgumentSemantic.Strong)]
			set {
				var __value = NSString.CreateNative (value);
				Messaging.void_objc_msgSend_NSString (this.Handle, selSetClientId_Handle, __value);
				NSString.ReleaseNative (__value);
			}
		}
		/// <summary>
		/// Same marshalling as ClientId, but sends setRedirectUri:. The two values are set by
		/// separate sends, in whatever order the caller assigns them.
		/// </summary>
		public string RedirectUri {
			[Export ("setRedirectUri:", ArgumentSemantic.Strong)]
			set {
				var __value = NSString.CreateNative (value);
				Messaging.void_objc_msgSend_NSString (this.Handle, selSetRedirectUri_Handle, __value);
				NSString.ReleaseNative (__value);
			}
		}
	}
	[Register("VLSnapshot", true)]
	public sealed partial class VLSnapshot : NSObject
	{
		static VLSnapshot ()
		{
			class_ptr = Class.GetHandle ("VLSnapshot");
		}
	}
	// @interface VLSnapshotPager : VLChronoPager
	[Register("VLSnapshotPager", true)]
	public sealed partial class VLSnapshotPager : VLChronoPager
	{
		static VLSnapshotPager ()
		{
			class_ptr = Class.GetHandle ("VLSnapshotPager");
		}
		/// <summary>
		/// NSObjectFlag.Empty tells the base constructor to do no native init of its own. This
		/// constructor then sends init exactly once and stores the returned pointer as Handle,
		/// because an Objective-C init may return a different object than the one allocated.
		/// </summary>
		[Export ("init")]
		public VLSnapshotPager ()
			: base (NSObjectFlag.Empty)
		{
			// IsDirectBinding is true when the instance is exactly this bound type. Otherwise a
			// managed subclass is being constructed, and init goes through the superclass send so
			// that it reaches the native implementation.
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend (this.Handle, selInitHandle);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selInitHandle);
			}
		}
		// This constructor is provided to make the binding code similar for subclasses and non-subclasses.
		protected VLSnapshotPager (NSObjectFlag t) : base (t)
		{
		}
		// This constructor is used by the runtime.
		protected internal VLSnapshotPager (IntPtr handle) : base (handle)
		{
		}
		/// <summary>
		/// Follows the same single-init pattern with a dictionary and a fields string. A null
		/// dictionary becomes nil, and in either branch the fields string is released right after
		/// the init send has returned.
		/// </summary>
		[Export ("initWithDictionary:fields:")]
		public VLSnapshotPager (NSDictionary dictionary, string fields)
			: base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				var __fields = NSString.CreateNative (fields);
				Handle = Messaging.IntPtr_objc_msgSend_IntPtr_NSString (this.Handle, selInitWithDictionaryFields_Handle, dictionary == null ? IntPtr.Zero : dictionary.Handle, __fields);
				NSString.ReleaseNative (__fields);
			} else {
				var __fields = NSString.CreateNative (fields);
				Handle = Messaging.IntPtr_objc_msgSendSuper_IntPtr_NSString (this.SuperHandle, selInitWithDictionaryFields_Handle, dictionary == null ? IntPtr.Zero : dictionary.Handle, __fields);
				NSString.ReleaseNative (__fields);
			}
		}
		/// <summary>
		/// Adds a service argument. Each object argument is mapped to its handle, or to IntPtr.Zero
		/// when null, and is passed in the order dictionary, service, fields.
		/// </summary>
		[Export ("initWithDictionary:service:fields:")]
		public VLSnapshotPager (NSDictionary dictionary, VLService service, string fields)
			: base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				var __fields = NSString.CreateNative (fields);
				Handle = Messaging.IntPtr_objc_msgSend_IntPtr_IntPtr_NSString (this.Handle, selInitWithDictionaryServiceFields_Handle, dictionary == null ? IntPtr.Zero : dictionary.Handle, service == null ? IntPtr.Zero : service.Handle, __fields);
				NSString.ReleaseNative (__fields);
			} else {
				var __fields = NSString.CreateNative (fields);
				Handle = Messaging.IntPtr_objc_msgSendSuper_IntPtr_IntPtr_NSString (this.SuperHandle, selInitWithDictionaryServiceFields_Handle, dictionary == null ? IntPtr.Zero : dictionary.Handle, service == null ? IntPtr.Zero : service.Handle, __fields);
				NSString.ReleaseNative (__fields);
			}
		}
		/// <summary>
		/// Asks the native pager for its next page and hands the outcome to completion as an
		/// NSArray and an NSError via the two-argument trampoline. A null completion sends a nil
		/// block.
		/// </summary>
		[Export ("getNextSnapshots:")]
		public unsafe void GetNextSnapshots ([BlockProxy (typeof (Trampolines.NIDActionArity2V0))]Action<NSArray,NSError> completion)
		{
			var block_handler = new BlockLiteral ();
			BlockLiteral* block_ptr = null;
			// The literal is set up only for a non-null delegate; otherwise the pointer stays null
			// and the cast below sends IntPtr.Zero.
			if (completion != null) {
				block_handler.SetupBlock (Trampolines.SDActionArity2V0.Handler, completion);
				block_ptr = &block_handler;
			}
			{
				Messaging.void_objc_msgSend_IntPtr (this.Handle, GetNextSnapshots_Handle, (IntPtr) block_ptr);
			}
			if (block_ptr != null)
				block_ptr->CleanupBlock ();
		}
	}
	[Register("VLSubscription", true)]
	public sealed partial class VLSubscription : NSObject
	{
		static VLSubscription ()
		{
			class_ptr = Class.GetHandle ("VLSubscription");
		}
		/// <summary>
		/// Declared with Assign semantics, unlike the Strong setters in other classes here. The
		/// setter itself only sends the dictionary's handle, or nil when null.
		/// </summary>
		public NSDictionary AppData {
			[Export ("setAppData:", ArgumentSemantic.Assign)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetAppData_Handle, value == null ? IntPtr.Zero : value.Handle);
			}
		}
		/// <summary>
		/// The event type goes over as a temporary native string that is released right after
		/// setEventType: is sent.
		/// </summary>
		public string EventType {
			[Export ("setEventType:")]
			set {
				var __value = NSString.CreateNative (value);
				Messaging.void_objc_msgSend_NSString (this.Handle, selSetEventType_Handle, __value);
				NSString.ReleaseNative (__value);
			}
		}
		/// <summary>
		/// ObjectRef and Url are also declared Assign, and their setters pass the handle or nil in
		/// the same way.
		/// </summary>
		public VLObjectRef ObjectRef {
			[Export ("setObjectRef:", ArgumentSemantic.Assign)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetObjectRef_Handle, value == null ? IntPtr.Zero : value.Handle);
			}
		}
		public NSUrl Url {
			[Export ("setUrl:", ArgumentSemantic.Assign)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetUrl_Handle, value == null ? IntPtr.Zero : value.Handle);
			}
		}
		/// <summary>
		/// Writes a fixed line to the console on every call, for explicit disposal and finalization
		/// alike, then defers to the base implementation, which deals with the native reference.
		/// </summary>
		protected sealed override void Dispose (bool disposing)
		{
			Console.WriteLine ("VLSubscription Dispose");
			base.Dispose (disposing);
		}
	}
	// @interface VLSubscriptionPager : VLOffsetPager
	[Register("VLSubscriptionPager", true)]
	public sealed partial class VLSubscriptionPager : VLOffsetPager
	{
		static VLSubscriptionPager ()
		{
			class_ptr = Class.GetHandle ("VLSubscriptionPager");
		}
		/// <summary>
		/// Same single-init pattern as the other pagers: base init is skipped, and the result of
		/// init becomes Handle.
		/// </summary>
		[Export ("init")]
		public VLSubscriptionPager ()
			: base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend (this.Handle, selInitHandle);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selInitHandle);
			}
		}
		// This constructor is provided to make the binding code similar for subclasses and non-subclasses.
		protected VLSubscriptionPager (NSObjectFlag t) : base (t)
		{
		}
		// This constructor is used by the runtime.
		protected internal VLSubscriptionPager (IntPtr handle) : base (handle)
		{
		}
		/// <summary>
		/// A null dictionary is passed to initWithDictionary: as nil rather than being checked
		/// here.
		/// </summary>
		[Export ("initWithDictionary:")]
		public VLSubscriptionPager (NSDictionary dictionary)
			: base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend_IntPtr (this.Handle, selInitWithDictionary_Handle, dictionary == null ? IntPtr.Zero : dictionary.Handle);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper_IntPtr (this.SuperHandle, selInitWithDictionary_Handle, dictionary == null ? IntPtr.Zero : dictionary.Handle);
			}
		}
		/// <summary>
		/// The dictionary and service handles are passed in that order, and each becomes
		/// IntPtr.Zero when null.
		/// </summary>
		[Export ("initWithDictionary:service:")]
		public VLSubscriptionPager (NSDictionary dictionary, VLService service)
			: base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend_IntPtr_IntPtr (this.Handle, selInitWithDictionaryService_Handle, dictionary == null ? IntPtr.Zero : dictionary.Handle, service == null ? IntPtr.Zero : service.Handle);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper_IntPtr_IntPtr (this.SuperHandle, selInitWithDictionaryService_Handle, dictionary == null ? IntPtr.Zero : dictionary.Handle, service == null ? IntPtr.Zero : service.Handle);
			}
		}
	}
	[Register("VLTelemetryMessage", true)]
	public sealed partial class VLTelemetryMessage : NSObject
	{
		static VLTelemetryMessage ()
		{
			class_ptr = Class.GetHandle ("VLTelemetryMessage");
		}
	}
	// @interface VLTelemetryMessagePager : VLChronoPager
	[Register("VLTelemetryMessagePager", true)]
	public sealed partial class VLTelemetryMessagePager : VLChronoPager
	{
		static VLTelemetryMessagePager ()
		{
			class_ptr = Class.GetHandle ("VLTelemetryMessagePager");
		}
		/// <summary>
		/// Follows the shared pager construction: one init send, either direct or through the
		/// superclass, whose result replaces Handle.
		/// </summary>
		[Export ("init")]
		public VLTelemetryMessagePager ()
			: base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend (this.Handle, selInitHandle);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selInitHandle);
			}
		}
		// This constructor is provided to make the binding code similar for subclasses and non-subclasses.
		protected VLTelemetryMessagePager (NSObjectFlag t) : base (t)
		{
		}
		// This constructor is used by the runtime.
		protected internal VLTelemetryMessagePager (IntPtr handle) : base (handle)
		{
		}
		[Export ("initWithDictionary:")]
		public VLTelemetryMessagePager (NSDictionary dictionary)
			: base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend_IntPtr (this.Handle, selInitWithDictionary_Handle, dictionary == null ? IntPtr.Zero : dictionary.Handle);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper_IntPtr (this.SuperHandle, selInitWithDictionary_Handle, dictionary == null ? IntPtr.Zero : dictionary.Handle);
			}
		}
		[Export ("initWithDictionary:service:")]
		public VLTelemetryMessagePager (NSDictionary dictionary, VLService service)
			: base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend_IntPtr_IntPtr (this.Handle, selInitWithDictionaryService_Handle, dictionary == null ? IntPtr.Zero : dictionary.Handle, service == null ? IntPtr.Zero : service.Handle);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper_IntPtr_IntPtr (this.SuperHandle, selInitWithDictionaryService_Handle, dictionary == null ? IntPtr.Zero : dictionary.Handle, service == null ? IntPtr.Zero : service.Handle);
			}
		}
		/// <summary>
		/// Same block handling as GetNextSnapshots. The completion receives an NSArray and an
		/// NSError through the two-argument trampoline, and the stack literal is cleaned up once
		/// the send returns.
		/// </summary>
		[Export ("getNextMessages:")]
		public unsafe void GetNextMessages ([BlockProxy (typeof (Trampolines.NIDActionArity2V0))]Action<NSArray,NSError> completion)
		{
			var block_handler = new BlockLiteral ();
			BlockLiteral* block_ptr = null;
			if (completion != null) {
				block_handler.SetupBlock (Trampolines.SDActionArity2V0.Handler, completion);
				block_ptr = &block_handler;
			}
			{
				Messaging.void_objc_msgSend_IntPtr (this.Handle, GetNextMessages_Handle, (IntPtr) block_ptr);
			}
			if (block_ptr != null)
				block_ptr->CleanupBlock ();
		}
	}
	[Register("VLTimeSeries", true)]
	public sealed partial class VLTimeSeries : NSObject
	{
		static VLTimeSeries ()
		{
			class_ptr = Class.GetHandle ("VLTimeSeries");
		}
		/// <summary>
		/// A plain method that passes a native-width integer to setOrder:. It is separate from the
		/// SortOrder property, which sends a different selector, setSortOrder:.
		/// </summary>
		[Export ("setOrder:")]
		public void SetOrder (nint order)
		{
			Messaging.void_objc_msgSend_nint (this.Handle, selSetOrder_Handle, order);
		}
		/// <summary>
		/// Limit is an NSNumber, so null can be assigned, and assigning null sends nil.
		/// </summary>
		public NSNumber Limit {
			[Export ("setLimit:", ArgumentSemantic.Strong)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetLimit_Handle, value == null ? IntPtr.Zero : value.Handle);
			}
		}
		/// <summary>
		/// Since and Until both take NSDate, and each setter sends the date's handle or nil when
		/// null.
		/// </summary>
		public NSDate Since {
			[Export ("setSince:", ArgumentSemantic.Strong)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetSince_Handle, value == null ? IntPtr.Zero : value.Handle);
			}
		}
		/// <summary>
		/// The nint goes through unchanged as a native-width integer, and no range is checked here.
		/// </summary>
		public nint SortOrder {
			[Export ("setSortOrder:")]
			set {
				Messaging.void_objc_msgSend_nint (this.Handle, selSetSortOrder_Handle, value);
			}
		}
		public NSDate Until {
			[Export ("setUntil:", ArgumentSemantic.Strong)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetUntil_Handle, value == null ? IntPtr.Zero : value.Handle);
			}
		}
	}
	[Register("VLTrip", true)]
	public sealed partial class VLTrip : NSObject
	{
		static VLTrip ()
		{
			class_ptr = Class.GetHandle ("VLTrip");
		}
	}
	// @interface VLTripPager : VLChronoPager
	[Register("VLTripPager", true)]
	public sealed partial class VLTripPager : VLChronoPager
	{
		static VLTripPager ()
		{
			class_ptr = Class.GetHandle ("VLTripPager");
		}
		[Export ("init")]
		public VLTripPager ()
			: base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend (this.Handle, selInitHandle);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selInitHandle);
			}
		}
		// This constructor is provided to make the binding code similar for subclasses and non-subclasses.
		protected VLTripPager (NSObjectFlag t) : base (t)
		{
		}
		// This constructor is used by the runtime.
		protected internal VLTripPager (IntPtr handle) : base (handle)
		{
		}
		/// <summary>
		/// A null dictionary becomes nil, and the native init result is stored as Handle in both
		/// branches.
		/// </summary>
		[Export ("initWithDictionary:")]
		public VLTripPager (NSDictionary dictionary)
			: base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend_IntPtr (this.Handle, selInitWithDictionary_Handle, dictionary == null ? IntPtr.Zero : dictionary.Handle);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper_IntPtr (this.SuperHandle, selInitWithDictionary_Handle, dictionary == null ? IntPtr.Zero : dictionary.Handle);
			}
		}
		[Export ("initWithDictionary:service:")]
		public VLTripPager (NSDictionary dictionary, VLService service)
			: base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend_IntPtr_IntPtr (this.Handle, selInitWithDictionaryService_Handle, dictionary == null ? IntPtr.Zero : dictionary.Handle, service == null ? IntPtr.Zero : service.Handle);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper_IntPtr_IntPtr (this.SuperHandle, selInitWithDictionaryService_Handle, dictionary == null ? IntPtr.Zero : dictionary.Handle, service == null ? IntPtr.Zero : service.Handle);
			}
		}
		/// <summary>
		/// Fetches the next trips with the same one-shot block pattern. The pointer is valid only
		/// during the send, and cleanup follows immediately after.
		/// </summary>
		[Export ("getNextTrips:")]
		public unsafe void GetNextTrips ([BlockProxy (typeof (Trampolines.NIDActionArity2V0))]Action<NSArray,NSError> completion)
		{
			var block_handler = new BlockLiteral ();
			BlockLiteral* block_ptr = null;
			if (completion != null) {
				block_handler.SetupBlock (Trampolines.SDActionArity2V0.Handler, completion);
				block_ptr = &block_handler;
			}
			{
				Messaging.void_objc_msgSend_IntPtr (this.Handle, GetNextTrips_Handle, (IntPtr) block_ptr);
			}
			if (block_ptr != null)
				block_ptr->CleanupBlock ();
		}
	}
	// @interface VLUnitLocalizer : NSObject
	[Register("VLUnitLocalizer", true)]
	public sealed partial class VLUnitLocalizer : NSObject
	{
		static VLUnitLocalizer ()
		{
			class_ptr = Class.GetHandle ("VLUnitLocalizer");
		}
		/// <summary>
		/// A class method that is sent to class_ptr rather than to an instance, so it needs no
		/// VLUnitLocalizer object. C# runs the static constructor before this static member
		/// executes, so class_ptr is already set when the send happens.
		/// </summary>
		[Export ("setLocalizedUnitWithUnitString:")]
		public static void SetLocalizedUnitWithUnitString (string unitStr)
		{
			var __unitStr = NSString.CreateNative (unitStr);
			Messaging.void_objc_msgSend_NSString (class_ptr, selSetLocalizedUnitWithUnitString_UnitStr, __unitStr);
			NSString.ReleaseNative (__unitStr);
		}
	}
	// @interface VLUrlParser : NSObject
	[Register("VLUrlParser", true)]
	public sealed partial class VLUrlParser : NSObject
	{
		static VLUrlParser ()
		{
			class_ptr = Class.GetHandle ("VLUrlParser");
		}
		/// <summary>
		/// Marshals its value the same way as VLSessionManager.ClientId, but sends to this parser's
		/// own native object.
		/// </summary>
		public string ClientId {
			[Export ("setClientId:", ArgumentSemantic.Strong)]
			set {
				var __value = NSString.CreateNative (value);
				Messaging.void_objc_msgSend_NSString (this.Handle, selSetClientId_Handle, __value);
				NSString.ReleaseNative (__value);
			}
		}
		/// <summary>
		/// The redirect URI string exists natively only for the duration of the setRedirectUri:
		/// send.
		/// </summary>
		public string RedirectUri {
			[Export ("setRedirectUri:", ArgumentSemantic.Strong)]
			set {
				var __value = NSString.CreateNative (value);
				Messaging.void_objc_msgSend_NSString (this.Handle, selSetRedirectUri_Handle, __value);
				NSString.ReleaseNative (__value);
			}
		}
	}
	[Register("VLUser", true)]
	public sealed partial class VLUser : NSObject, INSCoding
	{
		static VLUser ()
		{
			class_ptr = Class.GetHandle ("VLUser");
		}
		/// <summary>
		/// Implements INSCoding by forwarding the coder to the native encodeWithCoder:, and a null
		/// coder is sent as nil.
		/// </summary>
		[Export ("encodeWithCoder:")]
		public void EncodeTo (NSCoder encoder)
		{
			Messaging.void_objc_msgSend_IntPtr (this.Handle, EncodeToHandle, encoder == null ? IntPtr.Zero : encoder.Handle);
		}
	}
	// @interface VLUserCache : NSObject
	[Register("VLUserCache", true)]
	public sealed partial class VLUserCache : NSObject
	{
		static VLUserCache ()
		{
			class_ptr = Class.GetHandle ("VLUserCache");
		}
		/// <summary>
		/// Sent to the class handle, so it acts without any VLUserCache instance and takes no
		/// arguments.
		/// </summary>
		[Export ("clearUsersCache")]
		public static void ClearUsersCache ()
		{
			Messaging.void_objc_msgSend (class_ptr, selClearUsersCacheHandle);
		}
		/// <summary>
		/// A class-level call like ClearUsersCache. The id is a temporary native string that is
		/// released after the send.
		/// </summary>
		[Export ("deleteUserWithId:")]
		public static void DeleteUserWithId (string userId)
		{
			var __userId = NSString.CreateNative (userId);
			Messaging.void_objc_msgSend_NSString (class_ptr, selDeleteUserWithIdHandle, __userId);
			NSString.ReleaseNative (__userId);
		}
		/// <summary>
		/// AccessToken and UserId are strings marshalled per assignment, and Devices is passed as a
		/// dictionary handle or nil.
		/// </summary>
		public string AccessToken {
			[Export ("setAccessToken:", ArgumentSemantic.Strong)]
			set {
				var __value = NSString.CreateNative (value);
				Messaging.void_objc_msgSend_NSString (this.Handle, selSetAccessToken_Handle, __value);
				NSString.ReleaseNative (__value);
			}
		}
		public NSDictionary Devices {
			[Export ("setDevices:", ArgumentSemantic.Strong)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetDevices_Handle, value == null ? IntPtr.Zero : value.Handle);
			}
		}
		public string UserId {
			[Export ("setUserId:", ArgumentSemantic.Strong)]
			set {
				var __value = NSString.CreateNative (value);
				Messaging.void_objc_msgSend_NSString (this.Handle, selSetUserId_Handle, __value);
				NSString.ReleaseNative (__value);
			}
		}
		/// <summary>
		/// Sends save with no arguments. Each setter above sends its value at assignment time, so
		/// any values meant to be part of the save must be assigned before Save is called.
		/// </summary>
		[Export ("save")]
		public void Save ()
		{
			Messaging.void_objc_msgSend (this.Handle, selSaveHandle);
		}
	}
	[Register("VLUserSettings", true)]
	public sealed partial class VLUserSettings : NSObject
	{
		static VLUserSettings ()
		{
			class_ptr = Class.GetHandle ("VLUserSettings");
		}
	}
	[Register("VLVehicle", true)]
	public sealed partial class VLVehicle : NSObject
	{
		static VLVehicle ()
		{
			class_ptr = Class.GetHandle ("VLVehicle");
		}
	}
	// @interface VLVehiclePager : VLOffsetPager
	[Register("VLVehiclePager", true)]
	public sealed partial class VLVehiclePager : VLOffsetPager
	{
		static VLVehiclePager ()
		{
			class_ptr = Class.GetHandle ("VLVehiclePager");
		}
		[Export ("init")]
		public VLVehiclePager ()
			: base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend (this.Handle, selInitHandle);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selInitHandle);
			}
		}
		// This constructor is provided to make the binding code similar for subclasses and non-subclasses.
		protected VLVehiclePager (NSObjectFlag t) : base (t)
		{
		}
		// This constructor is used by the runtime.
		protected internal VLVehiclePager (IntPtr handle) : base (handle)
		{
		}
		[Export ("initWithDictionary:")]
		public VLVehiclePager (NSDictionary dictionary)
			: base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend_IntPtr (this.Handle, selInitWithDictionary_Handle, dictionary == null ? IntPtr.Zero : dictionary.Handle);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper_IntPtr (this.SuperHandle, selInitWithDictionary_Handle, dictionary == null ? IntPtr.Zero : dictionary.Handle);
			}
		}
		[Export ("initWithDictionary:service:")]
		public VLVehiclePager (NSDictionary dictionary, VLService service)
			: base (NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend_IntPtr_IntPtr (this.Handle, selInitWithDictionaryService_Handle, dictionary == null ? IntPtr.Zero : dictionary.Handle, service == null ? IntPtr.Zero : service.Handle);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper_IntPtr_IntPtr (this.SuperHandle, selInitWithDictionaryService_Handle, dictionary == null ? IntPtr.Zero : dictionary.Handle, service == null ? IntPtr.Zero : service.Handle);
			}
		}
	}
	[Register("VNLDevice", true)]
	public sealed partial class VNLDevice : NSObject
	{
		static VNLDevice ()
		{
			class_ptr = Class.GetHandle ("VNLDevice");
		}
		/// <summary>
		/// A single send with no arguments on this device's handle, and it returns no result.
		/// </summary>
		[Export ("clearCollision")]
		public void ClearCollision ()
		{
			Messaging.void_objc_msgSend (this.Handle, selClearCollisionHandle);
		}
		/// <summary>
		/// The metadata object's handle is sent, or nil when the value is null.
		/// </summary>
		public VNLDeviceMetaData DeviceMetaData {
			[Export ("setDeviceMetaData:", ArgumentSemantic.Strong)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetDeviceMetaData_Handle, value == null ? IntPtr.Zero : value.Handle);
			}
		}
		/// <summary>
		/// Passed as a native double with no conversion, and no range or unit check is made here.
		/// </summary>
		public double DiagnosticTroubleCodePollingInterval {
			[Export ("setDiagnosticTroubleCodePollingInterval:")]
			set {
				Messaging.void_objc_msgSend_double (this.Handle, selSetDiagnosticTroubleCodePollingInterval_Handle, value);
			}
		}
		/// <summary>
		/// Sent through the bool variant of the message send, with no conversion of its own.
		/// </summary>
		public bool HasGatt {
			[Export ("setHasGatt:")]
			set {
				Messaging.void_objc_msgSend_bool (this.Handle, selSetHasGatt_Handle, value);
			}
		}
		/// <summary>
		/// The hex string is marshalled as a temporary native string and is not validated or parsed
		/// by this setter.
		/// </summary>
		public string SupportedPidsHexString {
			[Export ("setSupportedPidsHexString:")]
			set {
				var __value = NSString.CreateNative (value);
				Messaging.void_objc_msgSend_NSString (this.Handle, selSetSupportedPidsHexString_Handle, __value);
				NSString.ReleaseNative (__value);
			}
		}
	}
	// @interface VNLDeviceManager : NSObject
	[Register("VNLDeviceManager", true)]
	public sealed partial class VNLDeviceManager : NSObject
	{
		static VNLDeviceManager ()
		{
			class_ptr = Class.GetHandle ("VNLDeviceManager");
		}
		/// <summary>
		/// This and the next three actions are each a single parameterless send on this manager's
		/// handle. None of them waits for or returns a result.
		/// </summary>
		[Export ("clearDeviceCache")]
		public void ClearDeviceCache ()
		{
			Messaging.void_objc_msgSend (this.Handle, selClearDeviceCacheHandle);
		}
		[Export ("clearDeviceCrash")]
		public void ClearDeviceCrash ()
		{
			Messaging.void_objc_msgSend (this.Handle, selClearDeviceCrashHandle);
		}
		[Export ("clearDeviceTroubleCodes")]
		public void ClearDeviceTroubleCodes ()
		{
			Messaging.void_objc_msgSend (this.Handle, selClearDeviceTroubleCodesHandle);
		}
		[Export ("disconnectPairedDevice")]
		public void DisconnectPairedDevice ()
		{
			Messaging.void_objc_msgSend (this.Handle, selDisconnectPairedDeviceHandle);
		}
		/// <summary>
		/// ScanForDevices and StopScanningForDevices are independent sends. The binding keeps no
		/// scanning state, so pairing the two calls is up to the caller.
		/// </summary>
		[Export ("scanForDevices")]
		public void ScanForDevices ()
		{
			Messaging.void_objc_msgSend (this.Handle, selScanForDevicesHandle);
		}
		public string AccessToken {
			[Export ("setAccessToken:", ArgumentSemantic.Strong)]
			set {
				var __value = NSString.CreateNative (value);
				Messaging.void_objc_msgSend_NSString (this.Handle, selSetAccessToken_Handle, __value);
				NSString.ReleaseNative (__value);
			}
		}
		/// <summary>
		/// The export declares weak semantics, so the managed side needs its own reference to the
		/// observer for as long as callbacks should reach it. The setter sends only its handle, or
		/// nil.
		/// </summary>
		public VNLDeviceObserving DeviceObserver {
			[Export ("setDeviceObserver:", ArgumentSemantic.Weak)]
			set {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetDeviceObserver_Handle, value == null ? IntPtr.Zero : value.Handle);
			}
		}
		[Export ("stopScanningForDevices")]
		public void StopScanningForDevices ()
		{
			Messaging.void_objc_msgSend (this.Handle, selStopScanningForDevicesHandle);
		}
		/// <summary>
		/// Copies the managed array into a new NSArray for the send, then disposes that wrapper,
		/// and a null array sends nil. For example, three property objects become one three-element
		/// NSArray that lives on the managed side only for this call.
		/// </summary>
		[Export ("subscribeToUpdatesForProperties:")]
		public void SubscribeToUpdatesForProperties (NSObject[] properties)
		{
			var nsa_properties = properties == null ? null : NSArray.FromNSObjects (properties);
			Messaging.void_objc_msgSend_IntPtr (this.Handle, selSubscribeToUpdatesForProperties_Handle, nsa_properties == null ? IntPtr.Zero : nsa_properties.Handle);
			if (nsa_properties != null)
				nsa_properties.Dispose ();
		}
		/// <summary>
		/// The property name is a temporary native string that is released after the send. The
		/// binding keeps no record of which properties are subscribed.
		/// </summary>
		[Export ("subscribeToUpdatesForProperty:")]
		public void SubscribeToUpdatesForProperty (string propertyName)
		{
			var __propertyName = NSString.CreateNative (propertyName);
			Messaging.void_objc_msgSend_NSString (this.Handle, selSubscribeToUpdatesForProperty_Handle, __propertyName);
			NSString.ReleaseNative (__propertyName);
		}
		/// <summary>
		/// Sends its selector with no arguments and does not touch any per-property subscriptions
		/// recorded on the managed side.
		/// </summary>
		[Export ("unsubscribeFromAllProperites")]
		public void UnsubscribeFromAllProperites ()
		{
			Messaging.void_objc_msgSend (this.Handle, selUnsubscribeFromAllPropertiesHandle);
		}
		/// <summary>
		/// Mirrors SubscribeToUpdatesForProperty: one name per call, marshalled and released around
		/// the send.
		/// </summary>
		[Export ("unsubscribeFromUpdatesForProperty:")]
		public void UnsubscribeFromUpdatesForProperty (string propertyName)
		{
			var __propertyName = NSString.CreateNative (propertyName);
			Messaging.void_objc_msgSend_NSString (this.Handle, selUnsubscribeFromUpdatesForProperty_Handle, __propertyName);
			NSString.ReleaseNative (__propertyName);
		}
		/// <summary>
		/// Writes a fixed console line on each call, whether from explicit disposal or from
		/// finalization, and then passes control to the base Dispose.
		/// </summary>
		protected sealed override void Dispose (bool disposing)
		{
			Console.WriteLine ("VLDeviceManager Dispose");
			base.Dispose (disposing);
		}
	}
	// @interface VNLDeviceMetaData : NSObject
	[Register("VNLDeviceMetaData", true)]
	public sealed partial class VNLDeviceMetaData : NSObject
	{
		static VNLDeviceMetaData ()
		{
			class_ptr = Class.GetHandle ("VNLDeviceMetaData");
		}
	}
}
