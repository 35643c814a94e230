namespace JaldeVel {
	/// <summary>
	/// Registers the managed class under the Objective-C name VLService; the flag marks it as a
	/// wrapper for an existing native class, so renaming either side breaks the runtime lookup.
	/// </summary>
	[Foundation.Register ("VLService", true)]
	public sealed class VLService : Foundation.NSObject {
		/// <summary>
		/// NoInlining keeps every bound member a real call target, so the binding layer can
		/// intercept it; removing the attribute lets the JIT fold the call away.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("createOdometer:unit:vehicleId:OnSuccess:onFailure:")]
		public void CreateOdometer (VLOdometer odometer, string unit, string vehicleId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V1))] System.Action<VLOdometer, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// The success trampoline is V2 here, not V1 as for odometers. Each result type has its own
		/// trampoline, so copying a method must also copy the matching proxy type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("createOdometerTrigger:unit:vehicleId:OnSuccess:onFailure:")]
		public void CreateOdometerTrigger (VLOdometerTrigger odometerTrigger, string unit, string vehicleId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V2))] System.Action<VLOdometerTrigger, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// The rule is created for a device id, while odometers and triggers take a vehicle id and
		/// a unit.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("createRule:forDevice:onSuccess:onFailure:")]
		public void CreateRule (VLRule rule, string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V3))] System.Action<VLRule, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// The success trampoline V4 is shared with EditSubscription and GetSubscriptionWithId,
		/// because all three return a VLSubscription with the response.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("createSubscription:forDevice:onSuccess:onFailure:")]
		public void CreateSubscription (VLSubscription subscription, string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V4))] System.Action<VLSubscription, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Deletes report only the HTTP response on success, so they use the one-argument
		/// trampoline V1 of arity 1.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("deleteOdometerTriggerWithId:onSuccess:onFailure:")]
		public void DeleteOdometerTriggerWithId (string odometerTriggerId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity1V0))] System.Action<Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Same one-argument success shape as the other deletes, so the same trampoline applies.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("deleteOdometerWithId:onSuccess:onFailure:")]
		public void DeleteOdometerWithId (string odometerId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity1V0))] System.Action<Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Same one-argument success shape as the other deletes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("deleteRuleWithId:onSuccess:onFailure:")]
		public void DeleteRuleWithId (string ruleId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity1V0))] System.Action<Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// The parameter is spelled subscriptionID here, unlike subscriptionId elsewhere; the
		/// selector, not the parameter name, decides the binding.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("deleteSubscriptionWithId:onSuccess:onFailure:")]
		public void DeleteSubscriptionWithId (string subscriptionID, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity1V0))] System.Action<Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// The selector carries no id, so the subscription object passed in has to identify which
		/// subscription is edited.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("editSubscription:onSuccess:onFailure:")]
		public void EditSubscription (VLSubscription subscription, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V4))] System.Action<VLSubscription, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Capabilities come back as a plain NSDictionary. They share trampoline V5 with the raw
		/// request methods, which return the same type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getDeviceCapabilitiesWithId:onSuccess:onFailure:")]
		public void GetDeviceCapabilitiesWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V5))] System.Action<Foundation.NSDictionary, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// The selector's argument labels and the parameter order have to line up one for one;
		/// reordering the C# parameters alone breaks the mapping.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getDeviceWithId:onSuccess:onFailure:")]
		public void GetDeviceWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V6))] System.Action<VLDevice, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// This takes no paging arguments; the overload with limit and offset below shares
		/// trampoline V7 and the same pager type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getDevicesOnSuccess:onFailure:")]
		public void GetDevicesOnSuccess ([ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V7))] System.Action<VLDevicePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Limit and offset are NSNumber rather than int, so either can be passed as null across
		/// the bridge.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getDevicesWithLimit:offset:onSuccess:onFailure:")]
		public void GetDevicesWithLimit (Foundation.NSNumber limit, Foundation.NSNumber offset, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V7))] System.Action<VLDevicePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Returns a pager; the overload below narrows the request with a VLTimeSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getDistancesForVehicleWithId:onSuccess:onFailure:")]
		public void GetDistancesForVehicleWithId (string vehicleId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V8))] System.Action<VLDistancePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Same result and trampoline as the overload above; only the selector adds timeSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getDistancesForVehicleWithId:timeSeries:onSuccess:onFailure:")]
		public void GetDistancesForVehicleWithId (string vehicleId, VLTimeSeries timeSeries, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V8))] System.Action<VLDistancePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// A single event uses V9, and the event list below uses V10; keep the pair matched to
		/// VLEvent and VLEventPager.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getEventWithId:onSuccess:onFailure:")]
		public void GetEventWithId (string eventId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V9))] System.Action<VLEvent, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// No filtering arguments; the overload below adds limit, dates and sort order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getEventsForDeviceWithId:onSuccess:onFailure:")]
		public void GetEventsForDeviceWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V10))] System.Action<VLEventPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Until comes before since in the argument order, and the same order is used for
		/// locations, snapshots and telemetry; swapping them silently swaps the range.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getEventsForDeviceWithId:limit:until:since:sortDirection:onSuccess:onFailure:")]
		public void GetEventsForDeviceWithId (string deviceId, Foundation.NSNumber limit, Foundation.NSDate until, Foundation.NSDate since, string sortDirection, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V10))] System.Action<VLEventPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Returns one VLVehicle, not a pager, unlike GetVehiclesForDeviceWithId.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getLatestVehicleForDeviceWithId:onSuccess:onFailure:")]
		public void GetLatestVehicleForDeviceWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V11))] System.Action<VLVehicle, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Three overloads share the selector prefix: a plain call, a time-series call, and a
		/// limit-and-date call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getLocationsForDeviceWithId:onSuccess:onFailure:")]
		public void GetLocationsForDeviceWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V12))] System.Action<VLLocationPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// The time-series form of the location query.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getLocationsForDeviceWithId:timeSeries:onSuccess:onFailure:")]
		public void GetLocationsForDeviceWithId (string deviceId, VLTimeSeries timeSeries, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V12))] System.Action<VLLocationPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Argument order matches the event query: limit, until, since, sortDirection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getLocationsForDeviceWithId:limit:until:since:sortDirection:onSuccess:onFailure:")]
		public void GetLocationsForDeviceWithId (string deviceId, Foundation.NSNumber limit, Foundation.NSDate until, Foundation.NSDate since, string sortDirection, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V12))] System.Action<VLLocationPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// A single notification uses V13, and the notification lists use V14.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getNotificationWithId:onSuccess:onFailure:")]
		public void GetNotificationWithId (string notificationId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V13))] System.Action<VLNotification, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Notifications can be listed by event here or by subscription below; all four overloads
		/// return VLNotificationPager.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getNotificationsForEventWithId:onSuccess:onFailure:")]
		public void GetNotificationsForEventWithId (string eventId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V14))] System.Action<VLNotificationPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// The time-series variant of the by-event listing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getNotificationsForEventWithId:timeSeries:onSuccess:onFailure:")]
		public void GetNotificationsForEventWithId (string eventId, VLTimeSeries timeSeries, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V14))] System.Action<VLNotificationPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Lists notifications by subscription instead of by event.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getNotificationsForSubscriptionWithId:onSuccess:onFailure:")]
		public void GetNotificationsForSubscriptionWithId (string subscriptionId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V14))] System.Action<VLNotificationPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// The time-series variant of the by-subscription listing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getNotificationsForSubscriptionWithId:timeSeries:onSuccess:onFailure:")]
		public void GetNotificationsForSubscriptionWithId (string subscriptionId, VLTimeSeries timeSeries, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V14))] System.Action<VLNotificationPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Shares trampoline V2 with CreateOdometerTrigger, because both return a
		/// VLOdometerTrigger.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getOdometerTriggerWithId:onSuccess:onFailure:")]
		public void GetOdometerTriggerWithId (string odometerTriggerId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V2))] System.Action<VLOdometerTrigger, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// The selector spells "onSucess" and the runtime matches selector strings character for
		/// character, so this text must stay exactly as it is for the call to bind.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getOdometerTriggersForVehicleWithId:timeSeries:onSucess:onFailure:")]
		public void GetOdometerTriggersForVehicleWithId (string vehicleId, VLTimeSeries timeSeries, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V15))] System.Action<VLOdometerTriggerPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// As above, "onSucess" is part of the selector the runtime looks up, so it must not be
		/// respelled in this overload.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getOdometerTriggersForVehicleWithId:onSucess:onFailure:")]
		public void GetOdometerTriggersForVehicleWithId (string vehicleId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V15))] System.Action<VLOdometerTriggerPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Shares trampoline V1 with CreateOdometer, because both return a VLOdometer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getOdometerWithId:onSuccess:onFailure:")]
		public void GetOdometerWithId (string odometerId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V1))] System.Action<VLOdometer, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// This overload's selector uses "onSucess", but the overload without a time series below
		/// uses "onSuccess"; each string must be kept exactly as written.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getOdometersForVehicleWithId:timeSeries:onSucess:onFailure:")]
		public void GetOdometersForVehicleWithId (string vehicleId, VLTimeSeries timeSeries, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V16))] System.Action<VLOdometerPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// The selector here spells "onSuccess", unlike its time-series overload above.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getOdometersForVehicleWithId:onSuccess:onFailure:")]
		public void GetOdometersForVehicleWithId (string vehicleId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V16))] System.Action<VLOdometerPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Shares trampoline V3 with CreateRule.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getRuleWithId:onSuccess:onFailure:")]
		public void GetRuleWithId (string ruleId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V3))] System.Action<VLRule, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Without limit and offset; the overload below pages explicitly.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getRulesForDeviceWithId:onSuccess:onFailure:")]
		public void GetRulesForDeviceWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V17))] System.Action<VLRulePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Limit and offset are NSNumber, so either may be null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getRulesForDeviceWithId:limit:offset:onSuccess:onFailure:")]
		public void GetRulesForDeviceWithId (string deviceId, Foundation.NSNumber limit, Foundation.NSNumber offset, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V17))] System.Action<VLRulePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Fields is passed through as one string; any list format is left to the callee.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getSnapshotsForDeviceWithId:fields:onSuccess:onFailure:")]
		public void GetSnapshotsForDeviceWithId (string deviceId, string fields, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V18))] System.Action<VLSnapshotPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Same as above, limited by a time series.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getSnapshotsForDeviceWithId:fields:timeSeries:onSuccess:onFailure:")]
		public void GetSnapshotsForDeviceWithId (string deviceId, string fields, VLTimeSeries timeSeries, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V18))] System.Action<VLSnapshotPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Fields comes before the shared limit, until, since and sortDirection arguments.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getSnapshotsForDeviceWithId:fields:limit:until:since:sortDirection:onSuccess:onFailure:")]
		public void GetSnapshotsForDeviceWithId (string deviceId, string fields, Foundation.NSNumber limit, Foundation.NSDate until, Foundation.NSDate since, string sortDirection, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V18))] System.Action<VLSnapshotPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Returns a VLSubscription through the shared trampoline V4.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getSubscriptionWithId:onSuccess:onFailure:")]
		public void GetSubscriptionWithId (string subscriptionId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V4))] System.Action<VLSubscription, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Unpaged listing; the overload below takes limit and offset.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getSubscriptionsForDeviceWithId:onSuccess:onFailure:")]
		public void GetSubscriptionsForDeviceWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V19))] System.Action<VLSubscriptionPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Paged listing by limit and offset.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getSubscriptionsForDeviceWithId:limit:offset:onSuccess:onFailure:")]
		public void GetSubscriptionsForDeviceWithId (string deviceId, Foundation.NSNumber limit, Foundation.NSNumber offset, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V19))] System.Action<VLSubscriptionPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// A single message uses V20, and the message lists use V21.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getTelemetryMessageWithId:onSuccess:onFailure:")]
		public void GetTelemetryMessageWithId (string messageId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V20))] System.Action<VLTelemetryMessage, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Three overloads mirror the event and location queries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getTelemetryMessagesForDeviceWithId:onSuccess:onFailure:")]
		public void GetTelemetryMessagesForDeviceWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V21))] System.Action<VLTelemetryMessagePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// The time-series variant.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getTelemetryMessagesForDeviceWithId:timeSeries:onSuccess:onFailure:")]
		public void GetTelemetryMessagesForDeviceWithId (string deviceId, VLTimeSeries timeSeries, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V21))] System.Action<VLTelemetryMessagePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Argument order matches the other date-filtered queries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getTelemetryMessagesForDeviceWithId:limit:until:since:sortDirection:onSuccess:onFailure:")]
		public void GetTelemetryMessagesForDeviceWithId (string deviceId, Foundation.NSNumber limit, Foundation.NSDate until, Foundation.NSDate since, string sortDirection, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V21))] System.Action<VLTelemetryMessagePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// The parameter is named deviceId, but it is passed as the trip id to the getTripWithId:
		/// selector.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getTripWithId:onSuccess:onFailure:")]
		public void GetTripWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V22))] System.Action<VLTrip, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Trips can be listed by device here or by vehicle below; all four return VLTripPager
		/// through V23.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getTripsForDeviceWithId:onSuccess:onFailure:")]
		public void GetTripsForDeviceWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V23))] System.Action<VLTripPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// The time-series variant of the by-device listing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getTripsForDeviceWithId:timeSeries:onSuccess:onFailure:")]
		public void GetTripsForDeviceWithId (string deviceId, VLTimeSeries timeSeries, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V23))] System.Action<VLTripPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Lists trips by vehicle id.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getTripsForVehicleWithId:onSuccess:onFailure:")]
		public void GetTripsForVehicleWithId (string vehicleId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V23))] System.Action<VLTripPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// The time-series variant of the by-vehicle listing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getTripsForVehicleWithId:timeSeries:onSuccess:onFailure:")]
		public void GetTripsForVehicleWithId (string vehicleId, VLTimeSeries timeSeries, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V23))] System.Action<VLTripPager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Takes no id; the user comes from whatever session is in use.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getUserOnSuccess:onFailure:")]
		public void GetUserOnSuccess ([ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V24))] System.Action<VLUser, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Returns a pager, unlike GetLatestVehicleForDeviceWithId.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getVehiclesForDeviceWithId:onSuccess:onFailure:")]
		public void GetVehiclesForDeviceWithId (string deviceId, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V25))] System.Action<VLVehiclePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Paged by NSNumber limit and offset.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("getVehiclesForDeviceWithId:limit:offset:onSuccess:onFailure:")]
		public void GetVehiclesForDeviceWithId (string deviceId, Foundation.NSNumber limit, Foundation.NSNumber offset, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V25))] System.Action<VLVehiclePager, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// The handler receives the service and an error. It is the one block here with no HTTP
		/// response, hence its own trampoline V26.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("setAccessTokenExpirationHandler:")]
		public void SetAccessTokenExpirationHandler ([ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V26))] System.Action<VLService, Foundation.NSError> handler)
		{
		}

		/// <summary>
		/// Write-only property; there is no getter to read the host back.
		/// </summary>
		public string Host {
			// The attribute sits on the setter because the selector setHost: belongs to the
			// accessor, not to the property.
			[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[Foundation.Export ("setHost:", ObjCRuntime.ArgumentSemantic.Weak)]
			set {
			}
		}

		/// <summary>
		/// The caller builds the NSUrlRequest and passes the HTTP method as a separate string; the
		/// result is a raw NSDictionary.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("startConnectionWithRequest:method:onSuccess:onFailure:")]
		public void StartConnectionWithRequest (Foundation.NSUrlRequest request, string method, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V5))] System.Action<Foundation.NSDictionary, Foundation.NSHttpUrlResponse> onSuccessfulBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// The most general raw call: host, path, query dictionary, method, body parameters and
		/// token are all given per call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("startWithHost:path:queries:HTTPMethod:parameters:token:onSuccess:onFailure:")]
		public void StartWithHost (string host, string path, Foundation.NSDictionary queries, string method, Foundation.NSDictionary dictParams, string token, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V5))] System.Action<Foundation.NSDictionary, Foundation.NSHttpUrlResponse> onSuccessfulBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// The first parameter is named token, but it fills the selector's host slot; callers must
		/// pass values by selector position.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("startWithHost:requestUri:onSuccess:onFailure:")]
		public void StartWithHost (string token, string requestUri, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity2V5))] System.Action<Foundation.NSDictionary, Foundation.NSHttpUrlResponse> onSuccessBlock, [ObjCRuntime.BlockProxy (typeof (ObjCRuntime.Trampolines.NIDActionArity3V0))] System.Action<Foundation.NSError, Foundation.NSHttpUrlResponse, Foundation.NSString> onFailureBlock)
		{
		}

		/// <summary>
		/// Attaches a VLSession to this service; later calls that take no token depend on it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Foundation.Export ("useSession:")]
		public void UseSession (VLSession session)
		{
		}

		/// <summary>
		/// NoInlining on the static constructor, as on the other members, keeps it as a separate
		/// method.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static VLService ()
		{
		}
	}
}
