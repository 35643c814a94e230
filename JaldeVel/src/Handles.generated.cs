/*
 * Resolves the Objective-C selectors that the binding's partial classes send, each once, when its
 * class's static fields initialize, so a messaging call can pass a ready SEL instead of looking a
 * name up on every call. Each class also declares a static class_ptr beside its selectors.
 * Selector.GetHandle registers or finds a selector by its exact string, colons included, and the
 * runtime matches that string against the receiver's methods. A string that differs by one letter
 * or colon names another selector, and a receiver that does not answer it raises an
 * unrecognized-selector exception.
 */
using System;

using ObjCRuntime;

namespace JaldeVel
{
	// The class and selector handles that the members in JaldeVel.cs send with.
	partial class VLSession
	{
		/// <summary>
		/// A class handle is the receiver for class-level messages such as alloc, while instance
		/// messages go to an object's Handle instead; being static, one value serves every instance
		/// of the class.
		/// </summary>
		static IntPtr class_ptr;
	}
	partial class VLSessionManager
	{
		static IntPtr class_ptr;
		/// <summary>
		/// Each colon in a selector marks one argument, so this message takes two: the user id and
		/// then the completion, in the order of the labels.
		/// </summary>
		static readonly IntPtr GetSessionForUserWithId_Handle = Selector.GetHandle ("getSessionForUserWithId:completion:");
		static readonly IntPtr HandleCustomURL_Handle = Selector.GetHandle ("handleCustomURL:");
		/// <summary>
		/// Two arguments in label order, the completion first and the cancel handler second; the
		/// message sent with this handle must pass them in that order.
		/// </summary>
		static readonly IntPtr LoginWithCompletionOnCancel_Handle = Selector.GetHandle ("loginWithCompletion:onCancel:");
		/// <summary>
		/// Setter selectors follow the Objective-C property pattern of set, the capitalized
		/// property name and one colon for the value; VLUrlParser resolves the same two strings,
		/// and the runtime gives both classes the same SEL for the same string.
		/// </summary>
		static readonly IntPtr selSetClientId_Handle = Selector.GetHandle ("setClientId:");
		static readonly IntPtr selSetRedirectUri_Handle = Selector.GetHandle ("setRedirectUri:");
	}
	partial class VLSnapshot
	{
		static IntPtr class_ptr;
	}
	partial class VLSnapshotPager
	{
		static IntPtr class_ptr;
		/// <summary>
		/// No colon, so no argument; selectors are unique by name across the process, so the init
		/// handles cached in each pager class hold equal values.
		/// </summary>
		static readonly IntPtr selInitHandle = Selector.GetHandle ("init");
		static readonly IntPtr selInitWithDictionaryFields_Handle = Selector.GetHandle ("initWithDictionary:fields:");
		/// <summary>
		/// Differs from the initializer above by a middle argument, so a message sent with this
		/// handle must carry three arguments, not two.
		/// </summary>
		static readonly IntPtr selInitWithDictionaryServiceFields_Handle = Selector.GetHandle ("initWithDictionary:service:fields:");
		static readonly IntPtr GetNextSnapshots_Handle = Selector.GetHandle ("getNextSnapshots:");
	}
	partial class VLSubscription
	{
		static IntPtr class_ptr;
		static readonly IntPtr selSetAppData_Handle = Selector.GetHandle ("setAppData:");
		static readonly IntPtr selSetEventType_Handle = Selector.GetHandle ("setEventType:");
		static readonly IntPtr selSetObjectRef_Handle = Selector.GetHandle ("setObjectRef:");
		static readonly IntPtr selSetUrl_Handle = Selector.GetHandle ("setUrl:");
	}
	partial class VLSubscriptionPager
	{
		static IntPtr class_ptr;
		static readonly IntPtr selInitHandle = Selector.GetHandle ("init");
		static readonly IntPtr selInitWithDictionary_Handle = Selector.GetHandle ("initWithDictionary:");
		static readonly IntPtr selInitWithDictionaryService_Handle = Selector.GetHandle ("initWithDictionary:service:");
	}
	partial class VLTelemetryMessage
	{
		static IntPtr class_ptr;
	}
	partial class VLTelemetryMessagePager
	{
		static IntPtr class_ptr;
		static readonly IntPtr selInitHandle = Selector.GetHandle ("init");
		static readonly IntPtr selInitWithDictionary_Handle = Selector.GetHandle ("initWithDictionary:");
		static readonly IntPtr selInitWithDictionaryService_Handle = Selector.GetHandle ("initWithDictionary:service:");
		static readonly IntPtr GetNextMessages_Handle = Selector.GetHandle ("getNextMessages:");
	}
	partial class VLTimeSeries
	{
		static IntPtr class_ptr;
		static readonly IntPtr selSetOrder_Handle = Selector.GetHandle ("setOrder:");
		static readonly IntPtr selSetLimit_Handle = Selector.GetHandle ("setLimit:");
		static readonly IntPtr selSetSince_Handle = Selector.GetHandle ("setSince:");
		static readonly IntPtr selSetSortOrder_Handle = Selector.GetHandle ("setSortOrder:");
		static readonly IntPtr selSetUntil_Handle = Selector.GetHandle ("setUntil:");
	}
	partial class VLTrip
	{
		static IntPtr class_ptr;
	}
	partial class VLTripPager
	{
		static IntPtr class_ptr;
		static readonly IntPtr selInitHandle = Selector.GetHandle ("init");
		static readonly IntPtr selInitWithDictionary_Handle = Selector.GetHandle ("initWithDictionary:");
		static readonly IntPtr selInitWithDictionaryService_Handle = Selector.GetHandle ("initWithDictionary:service:");
		static readonly IntPtr GetNextTrips_Handle = Selector.GetHandle ("getNextTrips:");
	}
	partial class VLUnitLocalizer
	{
		static IntPtr class_ptr;
		/// <summary>
		/// One argument, the unit string, as the single colon shows.
		/// </summary>
		static readonly IntPtr selSetLocalizedUnitWithUnitString_UnitStr = Selector.GetHandle ("setLocalizedUnitWithUnitString:");
	}
	partial class VLUrlParser
	{
		static IntPtr class_ptr;
		static readonly IntPtr selSetClientId_Handle = Selector.GetHandle ("setClientId:");
		static readonly IntPtr selSetRedirectUri_Handle = Selector.GetHandle ("setRedirectUri:");
	}
	partial class VLUser
	{
		static IntPtr class_ptr;
		/// <summary>
		/// encodeWithCoder: is the NSCoding archiving method; its one argument is the NSCoder that
		/// receives the object's state.
		/// </summary>
		static readonly IntPtr EncodeToHandle = Selector.GetHandle ("encodeWithCoder:");
	}
	partial class VLUserCache
	{
		static IntPtr class_ptr;
		/// <summary>
		/// A no-argument selector, like save below, so it is sent with a message variant that takes
		/// no extra parameters.
		/// </summary>
		static readonly IntPtr selClearUsersCacheHandle = Selector.GetHandle ("clearUsersCache");
		static readonly IntPtr selDeleteUserWithIdHandle = Selector.GetHandle ("deleteUserWithId:");
		static readonly IntPtr selSetAccessToken_Handle = Selector.GetHandle ("setAccessToken:");
		static readonly IntPtr selSetDevices_Handle = Selector.GetHandle ("setDevices:");
		static readonly IntPtr selSetUserId_Handle = Selector.GetHandle ("setUserId:");
		static readonly IntPtr selSaveHandle = Selector.GetHandle ("save");
	}
	partial class VLUserSettings
	{
		static IntPtr class_ptr;
	}
	partial class VLVehicle
	{
		static IntPtr class_ptr;
	}
	partial class VLVehiclePager
	{
		static IntPtr class_ptr;
		static readonly IntPtr selInitHandle = Selector.GetHandle ("init");
		static readonly IntPtr selInitWithDictionary_Handle = Selector.GetHandle ("initWithDictionary:");
		static readonly IntPtr selInitWithDictionaryService_Handle = Selector.GetHandle ("initWithDictionary:service:");
	}
	partial class VNLDevice
	{
		static IntPtr class_ptr;
		static readonly IntPtr selClearCollisionHandle = Selector.GetHandle ("clearCollision");
		static readonly IntPtr selSetDeviceMetaData_Handle = Selector.GetHandle ("setDeviceMetaData:");
		static readonly IntPtr selSetDiagnosticTroubleCodePollingInterval_Handle = Selector.GetHandle ("setDiagnosticTroubleCodePollingInterval:");
		static readonly IntPtr selSetHasGatt_Handle = Selector.GetHandle ("setHasGatt:");
		static readonly IntPtr selSetSupportedPidsHexString_Handle = Selector.GetHandle ("setSupportedPidsHexString:");
	}
	partial class VNLDeviceManager
	{
		static IntPtr class_ptr;
		static readonly IntPtr selClearDeviceCacheHandle = Selector.GetHandle ("clearDeviceCache");
		static readonly IntPtr selClearDeviceCrashHandle = Selector.GetHandle ("clearDeviceCrash");
		static readonly IntPtr selClearDeviceTroubleCodesHandle = Selector.GetHandle ("clearDeviceTroubleCodes");
		static readonly IntPtr selDisconnectPairedDeviceHandle = Selector.GetHandle ("disconnectPairedDevice");
		static readonly IntPtr selScanForDevicesHandle = Selector.GetHandle ("scanForDevices");
		static readonly IntPtr selSetAccessToken_Handle = Selector.GetHandle ("setAccessToken:");
		static readonly IntPtr selSetDeviceObserver_Handle = Selector.GetHandle ("setDeviceObserver:");
		static readonly IntPtr selStopScanningForDevicesHandle = Selector.GetHandle ("stopScanningForDevices");
		/// <summary>
		/// The plural and singular subscribe selectors are distinct names, each with one argument,
		/// so the two forms reach different native methods.
		/// </summary>
		static readonly IntPtr selSubscribeToUpdatesForProperties_Handle = Selector.GetHandle ("subscribeToUpdatesForProperties:");
		static readonly IntPtr selSubscribeToUpdatesForProperty_Handle = Selector.GetHandle ("subscribeToUpdatesForProperty:");
		/// <summary>
		/// The runtime matches this string's exact letters, not the field's name, so the string
		/// must stay as the native method spells it.
		/// </summary>
		static readonly IntPtr selUnsubscribeFromAllPropertiesHandle = Selector.GetHandle ("unsubscribeFromAllProperites");
		static readonly IntPtr selUnsubscribeFromUpdatesForProperty_Handle = Selector.GetHandle ("unsubscribeFromUpdatesForProperty:");
	}
	partial class VNLDeviceMetaData
	{
		static IntPtr class_ptr;
	}
}
