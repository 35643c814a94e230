/*
 * Bridges Objective-C blocks and .NET delegates in both directions for the binding's callbacks.
 * For a managed delegate handed to native code, an SD class's static Handler is the function the
 * block calls; its Invoke reads the delegate back from the block literal's Target, wraps each raw
 * pointer argument with Runtime.GetNSObject and calls it. For a block handed over by native code,
 * an NID class copies it, keeps a delegate to its invoke function, and gives managed code a
 * delegate that turns wrappers back into handles before calling the block. The generic arity
 * classes carry this logic for each type pairing listed at the end.
 */
using System;
using System.Runtime.InteropServices;
using Foundation;
using JaldeVel;

namespace ObjCRuntime {
	/// <summary>
	/// The block trampolines of the JaldeVel binding. The Action blocks of one arity share one
	/// raw signature, so each numbered trampoline names its argument types on a shared pair.
	/// </summary>
	static partial class Trampolines {
		/// <summary>
		/// Cdecl matches the C call a block's invoke function receives: the block pointer first,
		/// then the block's own arguments as raw pointers. UserDelegateType ties this raw signature
		/// to the managed AuthenticationCompletion.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (AuthenticationCompletion))]
		internal delegate void DAuthenticationCompletion (IntPtr block, IntPtr arg1, IntPtr arg2);
		static internal class SDAuthenticationCompletion {
			/// <summary>
			/// Held in a static readonly field so the delegate, whose function pointer native
			/// blocks keep, stays reachable and is not collected.
			/// </summary>
			internal readonly static DAuthenticationCompletion Handler = Invoke;

			/// <summary>
			/// MonoPInvokeCallback marks Invoke as called from native code, which ahead-of-time
			/// compilation on iOS needs in order to build an entry point for it.
			/// </summary>
			[MonoPInvokeCallback (typeof (DAuthenticationCompletion))]
			static unsafe void Invoke (IntPtr block, IntPtr arg1, IntPtr arg2)
			{
				var descriptor = (BlockLiteral *) block;
				// Target holds the managed delegate stored when the block was built, and the cast
				// must match that delegate's type; a null Target makes the call a no-op.
				var del = (AuthenticationCompletion) (descriptor->Target);
				if (del != null)
					del (Runtime.GetNSObject<VLSession> (arg1), Runtime.GetNSObject<NSError> (arg2));
			}
		}
		/// <summary>
		/// Wraps a native block so managed code can call it as an AuthenticationCompletion.
		/// </summary>
		internal sealed class NIDAuthenticationCompletion {
			IntPtr blockPtr;
			DAuthenticationCompletion invoker;

			public unsafe NIDAuthenticationCompletion (BlockLiteral *block)
			{
				// Copies the block so it outlives the native call that passed it; every later
				// Invoke calls through this copy.
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				// Reads the block's invoke function pointer and wraps it as a delegate of the raw
				// signature.
				invoker = block->GetDelegateForBlock<DAuthenticationCompletion> ();
			}

			public unsafe static AuthenticationCompletion Create (IntPtr block)
			{
				// A zero block yields a null delegate rather than a wrapper that would call
				// through a zero pointer; each non-zero block gets its own instance and its own
				// copy.
				return block == IntPtr.Zero ? null : new NIDAuthenticationCompletion ((BlockLiteral *) block).Invoke;
			}

			void Invoke (VLSession session, NSError error)
			{
				// Managed wrappers go back to handles, null as IntPtr.Zero, after the copied block
				// pointer, which the block calling convention takes first.
				invoker (blockPtr, session == null ? IntPtr.Zero : session.Handle, error == null ? IntPtr.Zero : error.Handle);
			}
		}
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (global::System.Action))]
		internal delegate void DAction (IntPtr block);
		static internal class SDAction {
			internal readonly static DAction Handler = Invoke;

			[MonoPInvokeCallback (typeof (DAction))]
			static unsafe void Invoke (IntPtr block)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (global::System.Action) (descriptor->Target);
				if (del != null)
					del ();
			}
		}
		/// <summary>
		/// Same pattern as NIDAuthenticationCompletion, with no arguments to convert.
		/// </summary>
		internal sealed class NIDAction {
			IntPtr blockPtr;
			DAction invoker;

			public unsafe NIDAction (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DAction> ();
			}

			public unsafe static global::System.Action Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDAction ((BlockLiteral *) block).Invoke;
			}

			void Invoke ()
			{
				invoker (blockPtr);
			}
		}
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DActionArity1 (IntPtr block, IntPtr arg1);
		/// <summary>
		/// The NSObject constraint is what lets Invoke call Runtime.GetNSObject&lt;T1&gt; and read
		/// arg1.Handle. A static field of a generic class exists once per closed type, so each type
		/// argument gets its own Handler.
		/// </summary>
		internal class SDActionArity1<T1> where T1 : NSObject {
			internal readonly static DActionArity1 Handler = Invoke;

			[MonoPInvokeCallback (typeof (DActionArity1))]
			static unsafe void Invoke (IntPtr block, IntPtr arg1)
			{
				var descriptor = (BlockLiteral *) block;
				// Cast to Action with this class's type argument; for SDActionArity1V0 the block's
				// Target must be an Action<NSHttpUrlResponse>.
				var del = (global::System.Action<T1>) (descriptor->Target);
				if (del != null)
					del (Runtime.GetNSObject<T1> (arg1));
			}
		}
		internal class NIDActionArity1<T1> where T1 : NSObject {
			IntPtr blockPtr;
			DActionArity1 invoker;

			public unsafe NIDActionArity1 (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DActionArity1> ();
			}

			public unsafe static global::System.Action<T1> Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDActionArity1<T1> ((BlockLiteral *) block).Invoke;
			}

			void Invoke (T1 arg1)
			{
				// Converts the other way: the managed argument's handle, or IntPtr.Zero for null.
				invoker (blockPtr, arg1 == null ? IntPtr.Zero : arg1.Handle);
			}
		}
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DActionArity2 (IntPtr block, IntPtr arg1, IntPtr arg2);
		internal class SDActionArity2<T1, T2> where T1 : NSObject where T2 : NSObject {
			internal readonly static DActionArity2 Handler = Invoke;

			[MonoPInvokeCallback (typeof (DActionArity2))]
			static unsafe void Invoke (IntPtr block, IntPtr arg1, IntPtr arg2)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (global::System.Action<T1, T2>) (descriptor->Target);
				// Arguments are wrapped in declaration order; for V0, a call with an array and nil
				// gives del(array wrapper, null).
				if (del != null)
					del (Runtime.GetNSObject<T1> (arg1), Runtime.GetNSObject<T2> (arg2));
			}
		}
		/// <summary>
		/// Holds the copied block and its invoker per instance, so two wrapped blocks never share
		/// state.
		/// </summary>
		internal class NIDActionArity2<T1, T2> where T1 : NSObject where T2 : NSObject {
			IntPtr blockPtr;
			DActionArity2 invoker;

			public unsafe NIDActionArity2 (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DActionArity2> ();
			}

			public unsafe static global::System.Action<T1, T2> Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDActionArity2<T1, T2> ((BlockLiteral *) block).Invoke;
			}

			void Invoke (T1 arg1, T2 arg2)
			{
				// Each argument is unwrapped on its own, so either may be null without affecting
				// the other.
				invoker (blockPtr, arg1 == null ? IntPtr.Zero : arg1.Handle, arg2 == null ? IntPtr.Zero : arg2.Handle);
			}
		}
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DActionArity3 (IntPtr block, IntPtr arg1, IntPtr arg2, IntPtr arg3);
		internal class SDActionArity3<T1, T2, T3> where T1 : NSObject where T2 : NSObject where T3 : NSObject {
			internal readonly static DActionArity3 Handler = Invoke;

			[MonoPInvokeCallback (typeof (DActionArity3))]
			static unsafe void Invoke (IntPtr block, IntPtr arg1, IntPtr arg2, IntPtr arg3)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (global::System.Action<T1, T2, T3>) (descriptor->Target);
				// Three pointers wrapped as T1, T2 and T3 in that order; a type argument in the
				// wrong position would wrap a pointer as the wrong class.
				if (del != null)
					del (Runtime.GetNSObject<T1> (arg1), Runtime.GetNSObject<T2> (arg2), Runtime.GetNSObject<T3> (arg3));
			}
		}
		internal class NIDActionArity3<T1, T2, T3> where T1 : NSObject where T2 : NSObject where T3 : NSObject {
			IntPtr blockPtr;
			DActionArity3 invoker;

			public unsafe NIDActionArity3 (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DActionArity3> ();
			}

			public unsafe static global::System.Action<T1, T2, T3> Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDActionArity3<T1, T2, T3> ((BlockLiteral *) block).Invoke;
			}

			void Invoke (T1 arg1, T2 arg2, T3 arg3)
			{
				invoker (blockPtr, arg1 == null ? IntPtr.Zero : arg1.Handle, arg2 == null ? IntPtr.Zero : arg2.Handle, arg3 == null ? IntPtr.Zero : arg3.Handle);
			}
		}
		/// <summary>
		/// The numbered classes only fix type arguments; Handler is a static of the generic base,
		/// so SDActionArity1V0.Handler is the same object as
		/// SDActionArity1&lt;NSHttpUrlResponse&gt;.Handler.
		/// </summary>
		internal sealed class SDActionArity1V0 : SDActionArity1<NSHttpUrlResponse> { }
		/// <summary>
		/// The constructor only forwards the block to the base, which does the copy.
		/// </summary>
		internal sealed class NIDActionArity1V0 : NIDActionArity1<NSHttpUrlResponse> { public unsafe NIDActionArity1V0 (BlockLiteral *block) : base (block) { } }
		/// <summary>
		/// The number after the arity tells the type pairs apart; all Arity2 classes share the same
		/// raw signature.
		/// </summary>
		internal sealed class SDActionArity2V0 : SDActionArity2<NSArray, NSError> { }
		internal sealed class NIDActionArity2V0 : NIDActionArity2<NSArray, NSError> { public unsafe NIDActionArity2V0 (BlockLiteral *block) : base (block) { } }
		/// <summary>
		/// From V1 through V25 each pair ends in NSHttpUrlResponse, and only the first type
		/// changes.
		/// </summary>
		internal sealed class SDActionArity2V1 : SDActionArity2<VLOdometer, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V1 : NIDActionArity2<VLOdometer, NSHttpUrlResponse> { public unsafe NIDActionArity2V1 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V2 : SDActionArity2<VLOdometerTrigger, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V2 : NIDActionArity2<VLOdometerTrigger, NSHttpUrlResponse> { public unsafe NIDActionArity2V2 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V3 : SDActionArity2<VLRule, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V3 : NIDActionArity2<VLRule, NSHttpUrlResponse> { public unsafe NIDActionArity2V3 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V4 : SDActionArity2<VLSubscription, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V4 : NIDActionArity2<VLSubscription, NSHttpUrlResponse> { public unsafe NIDActionArity2V4 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V5 : SDActionArity2<NSDictionary, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V5 : NIDActionArity2<NSDictionary, NSHttpUrlResponse> { public unsafe NIDActionArity2V5 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V6 : SDActionArity2<VLDevice, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V6 : NIDActionArity2<VLDevice, NSHttpUrlResponse> { public unsafe NIDActionArity2V6 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V7 : SDActionArity2<VLDevicePager, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V7 : NIDActionArity2<VLDevicePager, NSHttpUrlResponse> { public unsafe NIDActionArity2V7 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V8 : SDActionArity2<VLDistancePager, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V8 : NIDActionArity2<VLDistancePager, NSHttpUrlResponse> { public unsafe NIDActionArity2V8 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V9 : SDActionArity2<VLEvent, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V9 : NIDActionArity2<VLEvent, NSHttpUrlResponse> { public unsafe NIDActionArity2V9 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V10 : SDActionArity2<VLEventPager, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V10 : NIDActionArity2<VLEventPager, NSHttpUrlResponse> { public unsafe NIDActionArity2V10 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V11 : SDActionArity2<VLVehicle, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V11 : NIDActionArity2<VLVehicle, NSHttpUrlResponse> { public unsafe NIDActionArity2V11 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V12 : SDActionArity2<VLLocationPager, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V12 : NIDActionArity2<VLLocationPager, NSHttpUrlResponse> { public unsafe NIDActionArity2V12 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V13 : SDActionArity2<VLNotification, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V13 : NIDActionArity2<VLNotification, NSHttpUrlResponse> { public unsafe NIDActionArity2V13 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V14 : SDActionArity2<VLNotificationPager, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V14 : NIDActionArity2<VLNotificationPager, NSHttpUrlResponse> { public unsafe NIDActionArity2V14 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V15 : SDActionArity2<VLOdometerTriggerPager, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V15 : NIDActionArity2<VLOdometerTriggerPager, NSHttpUrlResponse> { public unsafe NIDActionArity2V15 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V16 : SDActionArity2<VLOdometerPager, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V16 : NIDActionArity2<VLOdometerPager, NSHttpUrlResponse> { public unsafe NIDActionArity2V16 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V17 : SDActionArity2<VLRulePager, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V17 : NIDActionArity2<VLRulePager, NSHttpUrlResponse> { public unsafe NIDActionArity2V17 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V18 : SDActionArity2<VLSnapshotPager, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V18 : NIDActionArity2<VLSnapshotPager, NSHttpUrlResponse> { public unsafe NIDActionArity2V18 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V19 : SDActionArity2<VLSubscriptionPager, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V19 : NIDActionArity2<VLSubscriptionPager, NSHttpUrlResponse> { public unsafe NIDActionArity2V19 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V20 : SDActionArity2<VLTelemetryMessage, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V20 : NIDActionArity2<VLTelemetryMessage, NSHttpUrlResponse> { public unsafe NIDActionArity2V20 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V21 : SDActionArity2<VLTelemetryMessagePager, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V21 : NIDActionArity2<VLTelemetryMessagePager, NSHttpUrlResponse> { public unsafe NIDActionArity2V21 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V22 : SDActionArity2<VLTrip, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V22 : NIDActionArity2<VLTrip, NSHttpUrlResponse> { public unsafe NIDActionArity2V22 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V23 : SDActionArity2<VLTripPager, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V23 : NIDActionArity2<VLTripPager, NSHttpUrlResponse> { public unsafe NIDActionArity2V23 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V24 : SDActionArity2<VLUser, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V24 : NIDActionArity2<VLUser, NSHttpUrlResponse> { public unsafe NIDActionArity2V24 (BlockLiteral *block) : base (block) { } }
		internal sealed class SDActionArity2V25 : SDActionArity2<VLVehiclePager, NSHttpUrlResponse> { }
		internal sealed class NIDActionArity2V25 : NIDActionArity2<VLVehiclePager, NSHttpUrlResponse> { public unsafe NIDActionArity2V25 (BlockLiteral *block) : base (block) { } }
		/// <summary>
		/// V26 pairs VLService with NSError, as V0 pairs NSArray with NSError.
		/// </summary>
		internal sealed class SDActionArity2V26 : SDActionArity2<VLService, NSError> { }
		internal sealed class NIDActionArity2V26 : NIDActionArity2<VLService, NSError> { public unsafe NIDActionArity2V26 (BlockLiteral *block) : base (block) { } }
		/// <summary>
		/// Three arguments in the order NSError, NSHttpUrlResponse, NSString; this order must match
		/// the native block's parameter order.
		/// </summary>
		internal sealed class SDActionArity3V0 : SDActionArity3<NSError, NSHttpUrlResponse, NSString> { }
		internal sealed class NIDActionArity3V0 : NIDActionArity3<NSError, NSHttpUrlResponse, NSString> { public unsafe NIDActionArity3V0 (BlockLiteral *block) : base (block) { } }
	}
}
