/*
 * Bridges Objective-C blocks and managed delegates in both directions for each callback type
 * declared here. When managed code hands a delegate to native code, a block is set up with one of
 * the static Handler delegates and the managed delegate as its Target; native code then calls
 * Invoke, which turns each raw handle into a managed object and calls the Target. When native code
 * hands a block in, Create wraps it in an NI instance and returns that instance's Invoke, which
 * turns managed arguments back into handles and calls the block's own invoke function. The
 * callbacks that carry a nested status block use both directions within one call.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using ObjCRuntime;
using ExternalAccessory;
using Foundation;
using GarleLor;

namespace ObjCRuntime {
	/// <summary>
	/// Each native block type the adapter library uses gets three pieces here: a delegate with the
	/// raw C signature, a static class whose handler native code calls, and a sealed class that
	/// wraps a native block so managed code can call it.
	/// </summary>
	static partial class Trampolines {
		/// <summary>
		/// _Block_copy is the Blocks runtime call that copies a block to the heap, so a block
		/// handed in for one call can be stored and invoked after that call has returned.
		/// </summary>
		[DllImport ("/usr/lib/libobjc.dylib")]
		[MethodImplAttribute (MethodImplOptions.NoInlining)]
		extern static IntPtr _Block_copy (IntPtr ptr);

		/// <summary>
		/// Blocks are called through a plain C function pointer, so the calling convention must
		/// stay Cdecl and the first parameter is always the block literal itself, ahead of the
		/// declared arguments.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (ALAccessoryOnAppAuthenticated))]
		internal delegate void DALAccessoryOnAppAuthenticated (IntPtr block, IntPtr arg0, IntPtr arg1);
		/// <summary>
		/// This is the native-to-managed side for ALAccessoryOnAppAuthenticated, and every S class
		/// below follows the same steps: read Target from the block literal, cast it, null-check
		/// it, convert the handles and call it.
		/// </summary>
		static internal class SDALAccessoryOnAppAuthenticated {
			/// <summary>
			/// Holding the delegate in a static readonly field roots it for the life of the
			/// process, so the function pointer given to native code is never collected while a
			/// block may still call it.
			/// </summary>
			internal readonly static DALAccessoryOnAppAuthenticated Handler = Invoke;

			/// <summary>
			/// MonoPInvokeCallback marks the method for ahead-of-time compilation, which iOS needs
			/// because no code can be generated at run time for a reverse call from native code.
			/// </summary>
			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALAccessoryOnAppAuthenticated))]
			static unsafe void Invoke (IntPtr block, IntPtr arg0, IntPtr arg1)
			{
				// The first argument is the block literal itself, so casting it gives access to
				// the fields that were filled in when the block was set up with Handler.
				var descriptor = (BlockLiteral *) block;
				// Target holds the managed delegate that was paired with Handler. The explicit
				// cast throws InvalidCastException if a delegate of some other type was stored
				// there, even one with the same parameters.
				var del = (ALAccessoryOnAppAuthenticated) (descriptor->Target);
				// When Target is null the call is skipped, and neither handle is turned into a
				// managed object. Otherwise arg0 becomes an EASession wrapper and arg1 a managed
				// string before the delegate runs.
				if (del != null)
					del (Runtime.GetNSObject<EASession> (arg0), NSString.FromHandle (arg1));
			}
		}
		/// <summary>
		/// The NI classes go the other way: they take a block created natively and expose it as a
		/// managed delegate, keeping the block pointer and its invoke function side by side.
		/// </summary>
		internal sealed class NIDALAccessoryOnAppAuthenticated {
			/// <summary>
			/// This holds the copied block and is passed as the first argument on every call,
			/// because a block's invoke function expects the block literal it belongs to.
			/// </summary>
			IntPtr blockPtr;
			/// <summary>
			/// This is the block's invoke function, callable through the raw signature, so it takes
			/// handles rather than managed objects.
			/// </summary>
			ObjCRuntime.Trampolines.DALAccessoryOnAppAuthenticated invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALAccessoryOnAppAuthenticated (BlockLiteral *block)
			{
				// The wrapper keeps the result of BlockLiteral.Copy instead of the incoming
				// pointer, because the incoming block may only live for the native call that
				// passed it in.
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				// The invoke function is read from the incoming block. A copied block calls the
				// same function, so pairing it with blockPtr stays consistent.
				invoker = block->GetDelegateForBlock<DALAccessoryOnAppAuthenticated> ();
			}

			/// <summary>
			/// Returns a delegate bound to a new wrapper's Invoke, so the wrapper, and with it the
			/// copied block pointer, stays reachable for as long as the caller holds that delegate.
			/// </summary>
			public unsafe static ALAccessoryOnAppAuthenticated Create (IntPtr block)
			{
				// A zero pointer yields null rather than a wrapper, so Create(IntPtr.Zero) returns
				// null. Any nonzero pointer is treated as a block literal with no further check.
				return block == IntPtr.Zero ? null : new NIDALAccessoryOnAppAuthenticated ((BlockLiteral *) block).Invoke;
			}

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke (EASession arg0, string arg1)
			{
				// The managed string becomes a native string handle that lasts only until
				// ReleaseNative below, so native code that wants the string after the call has to
				// keep its own reference.
				var nsarg1 = NSString.CreateNative (arg1);
				// A null session is sent as IntPtr.Zero. Otherwise the session's existing Handle
				// is passed, so no new native object is created for arg0.
				invoker (blockPtr, arg0 == null ? IntPtr.Zero : arg0.Handle, nsarg1);
				// The release has to follow invoker. Moving it before the call would hand the
				// block a string that had already been released.
				NSString.ReleaseNative (nsarg1);
			}
		}
		/// <summary>
		/// ALAuthStatus crosses as a value rather than a handle, so it needs no conversion in
		/// either direction, unlike the error that follows it.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (ALAccessoryOnAuthorizationStatus))]
		internal delegate void DALAccessoryOnAuthorizationStatus (IntPtr block, ALAuthStatus arg0, IntPtr arg1);
		static internal class SDALAccessoryOnAuthorizationStatus {
			internal readonly static DALAccessoryOnAuthorizationStatus Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALAccessoryOnAuthorizationStatus))]
			static unsafe void Invoke (IntPtr block, ALAuthStatus arg0, IntPtr arg1)
			{
				var descriptor = (BlockLiteral *) block;
				// Only the error handle is converted here; the status value reaches the delegate
				// unchanged.
				var del = (ALAccessoryOnAuthorizationStatus) (descriptor->Target);
				if (del != null)
					del (arg0, Runtime.GetNSObject<NSError> (arg1));
			}
		}
		/// <summary>
		/// This NI class mirrors the one above but carries a status value and an error, so its
		/// Invoke needs no temporary native objects.
		/// </summary>
		internal sealed class NIDALAccessoryOnAuthorizationStatus {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALAccessoryOnAuthorizationStatus invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALAccessoryOnAuthorizationStatus (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALAccessoryOnAuthorizationStatus> ();
			}

			public unsafe static ALAccessoryOnAuthorizationStatus Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDALAccessoryOnAuthorizationStatus ((BlockLiteral *) block).Invoke;
			}

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke (ALAuthStatus arg0, NSError arg1)
			{
				// A null error becomes IntPtr.Zero and the status is forwarded as it is. Nothing
				// is created, so nothing is released afterwards.
				invoker (blockPtr, arg0, arg1 == null ? IntPtr.Zero : arg1.Handle);
			}
		}
		/// <summary>
		/// The detection callback carries a single handle to a native array.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (ALAdapterDetectorOnPINDetected))]
		internal delegate void DALAdapterDetectorOnPINDetected (IntPtr block, IntPtr arg0);
		static internal class SDALAdapterDetectorOnPINDetected {
			internal readonly static DALAdapterDetectorOnPINDetected Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALAdapterDetectorOnPINDetected))]
			static unsafe void Invoke (IntPtr block, IntPtr arg0)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (ALAdapterDetectorOnPINDetected) (descriptor->Target);
				// NSArray.ArrayFromHandle<NSObject> builds a managed NSObject array from the
				// native array, so the delegate receives an NSObject[] rather than an NSArray.
				if (del != null)
					del (NSArray.ArrayFromHandle<NSObject> (arg0));
			}
		}
		internal sealed class NIDALAdapterDetectorOnPINDetected {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALAdapterDetectorOnPINDetected invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALAdapterDetectorOnPINDetected (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALAdapterDetectorOnPINDetected> ();
			}

			public unsafe static ALAdapterDetectorOnPINDetected Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDALAdapterDetectorOnPINDetected ((BlockLiteral *) block).Invoke;
			}

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke (NSObject [] arg0)
			{
				// A null managed array stays null and is sent as IntPtr.Zero. Otherwise a native
				// NSArray is built from the elements just for this one call.
				var nsa_arg0 = arg0 == null ? null : NSArray.FromNSObjects (arg0);
				invoker (blockPtr, nsa_arg0 == null ? IntPtr.Zero : nsa_arg0.Handle);
				// Dispose runs only after invoker returns, which drops the managed wrapper's
				// reference to the temporary array. Native code that stores the array must hold
				// its own reference to it.
				if (nsa_arg0 != null)
					nsa_arg0.Dispose ();
			}
		}
		/// <summary>
		/// This delegate has no UserDelegateType attribute, unlike most of the others in this
		/// class, so nothing here ties it to a public managed delegate type.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DALAuthorizationOnAuthorized (IntPtr block, IntPtr arg0, IntPtr arg1, IntPtr arg2);
		/// <summary>
		/// The Target here must be exactly Action&lt;ALGarleLor, string,
		/// ALAuthorizationOnStatus&gt;, because the cast fails for any other delegate type, even
		/// one with identical parameters.
		/// </summary>
		static internal class SDALAuthorizationOnAuthorized {
			internal readonly static DALAuthorizationOnAuthorized Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALAuthorizationOnAuthorized))]
			static unsafe void Invoke (IntPtr block, IntPtr arg0, IntPtr arg1, IntPtr arg2)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (global::System.Action<ALGarleLor, string, ALAuthorizationOnStatus>) (descriptor->Target);
				// arg2 is itself a native block, so it goes through
				// NIDALAuthorizationOnStatus.Create and reaches the delegate as a managed
				// ALAuthorizationOnStatus, or as null when arg2 is zero.
				if (del != null)
					del (Runtime.GetNSObject<ALGarleLor> (arg0), NSString.FromHandle (arg1), NIDALAuthorizationOnStatus.Create (arg2));
			}
		}
		/// <summary>
		/// The NI side of the authorization callback has to build a block of its own for the nested
		/// status argument. That makes its Invoke the only place here where both directions meet in
		/// one call, alongside NIDALGarleLorOnAdapterAuthorized.
		/// </summary>
		internal sealed class NIDALAuthorizationOnAuthorized {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALAuthorizationOnAuthorized invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALAuthorizationOnAuthorized (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALAuthorizationOnAuthorized> ();
			}

			/// <summary>
			/// Returns the same generic Action type that SDALAuthorizationOnAuthorized expects as
			/// Target, so a wrapped native block and a managed delegate can be used
			/// interchangeably.
			/// </summary>
			public unsafe static global::System.Action<ALGarleLor, string, ALAuthorizationOnStatus> Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDALAuthorizationOnAuthorized ((BlockLiteral *) block).Invoke;
			}

			/// <summary>
			/// The third argument is itself a block. The BlockProxy attribute names
			/// NIDALAuthorizationOnStatus as the wrapper used when native code passes that callback
			/// in, so its signature must stay in step with DALAuthorizationOnStatus.
			/// </summary>
			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke (ALGarleLor arg0, string arg1, [BlockProxy (typeof (ObjCRuntime.Trampolines.NIDALAuthorizationOnStatus))] ALAuthorizationOnStatus arg2)
			{
				unsafe {
					// The native string is created first and the nested block second. Both are
					// torn down only after invoker returns.
					var nsarg1 = NSString.CreateNative (arg1);
					// The nested block literal lives on this method's stack, so its address is
					// valid only while this call runs. Native code that keeps the status callback
					// must copy the block, which is the job of _Block_copy.
					var block_arg2 = new BlockLiteral ();
					BlockLiteral *block_ptr_arg2 = null;
					// When arg2 is null the block is never set up and the pointer stays null,
					// which crosses as IntPtr.Zero.
					if (arg2 != null) {
						// SetupBlock pairs the status handler with arg2, so a native call on the
						// nested block arrives at SDALAuthorizationOnStatus.Invoke, which then
						// calls arg2.
						block_arg2.SetupBlock (SDALAuthorizationOnStatus.Handler, arg2);
						block_ptr_arg2 = &block_arg2;
					}
					// For example, Invoke(g, "id", null) passes g.Handle, a fresh native string
					// for "id", and IntPtr.Zero as the nested block.
					invoker (blockPtr, arg0 == null ? IntPtr.Zero : arg0.Handle, nsarg1, (IntPtr) block_ptr_arg2);
					NSString.ReleaseNative (nsarg1);
					// CleanupBlock runs only for a block that was actually set up, matching the
					// null check on arg2 above.
					if (block_ptr_arg2 != null)
						block_ptr_arg2->CleanupBlock ();
				}
			}
		}
		/// <summary>
		/// The status callback is used on its own and also as the nested block inside the
		/// authorization callback, so its raw signature must match what both sides expect.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (ALAuthorizationOnStatus))]
		internal delegate void DALAuthorizationOnStatus (IntPtr block, ALAuthStatus arg0, IntPtr arg1);
		static internal class SDALAuthorizationOnStatus {
			internal readonly static DALAuthorizationOnStatus Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALAuthorizationOnStatus))]
			static unsafe void Invoke (IntPtr block, ALAuthStatus arg0, IntPtr arg1)
			{
				var descriptor = (BlockLiteral *) block;
				// This cast has to agree with the delegate that NIDALAuthorizationOnAuthorized
				// passes to SetupBlock, which is an ALAuthorizationOnStatus.
				var del = (ALAuthorizationOnStatus) (descriptor->Target);
				if (del != null)
					del (arg0, Runtime.GetNSObject<NSError> (arg1));
			}
		}
		internal sealed class NIDALAuthorizationOnStatus {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALAuthorizationOnStatus invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALAuthorizationOnStatus (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALAuthorizationOnStatus> ();
			}

			public unsafe static ALAuthorizationOnStatus Create (IntPtr block)
			{
				// Besides direct use, this Create is what SDALAuthorizationOnAuthorized.Invoke
				// calls to turn a nested native status block into a managed delegate.
				return block == IntPtr.Zero ? null : new NIDALAuthorizationOnStatus ((BlockLiteral *) block).Invoke;
			}

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke (ALAuthStatus arg0, NSError arg1)
			{
				invoker (blockPtr, arg0, arg1 == null ? IntPtr.Zero : arg1.Handle);
			}
		}
		/// <summary>
		/// This verdict callback carries a status value, then two object handles: an
		/// ALAuthorization and an NSError, in that order.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DALAuthorizationOnWaitVerdict (IntPtr block, ALAuthStatus arg0, IntPtr arg1, IntPtr arg2);
		/// <summary>
		/// Unlike the two-argument status callbacks, this one delivers three values to managed
		/// code, and its Target is a generic Action rather than a named delegate type.
		/// </summary>
		static internal class SDALAuthorizationOnWaitVerdict {
			internal readonly static DALAuthorizationOnWaitVerdict Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALAuthorizationOnWaitVerdict))]
			static unsafe void Invoke (IntPtr block, ALAuthStatus arg0, IntPtr arg1, IntPtr arg2)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (global::System.Action<ALAuthStatus, ALAuthorization, NSError>) (descriptor->Target);
				// Each handle is wrapped as its own type, arg1 as ALAuthorization and arg2 as
				// NSError, while arg0 stays a plain status value.
				if (del != null)
					del (arg0, Runtime.GetNSObject<ALAuthorization> (arg1), Runtime.GetNSObject<NSError> (arg2));
			}
		}
		internal sealed class NIDALAuthorizationOnWaitVerdict {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALAuthorizationOnWaitVerdict invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALAuthorizationOnWaitVerdict (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALAuthorizationOnWaitVerdict> ();
			}

			public unsafe static global::System.Action<ALAuthStatus, ALAuthorization, NSError> Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDALAuthorizationOnWaitVerdict ((BlockLiteral *) block).Invoke;
			}

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke (ALAuthStatus arg0, ALAuthorization arg1, NSError arg2)
			{
				// The two object arguments are mapped independently, so either can be null.
				// Invoke(s, null, err) sends s, then IntPtr.Zero, then err.Handle.
				invoker (blockPtr, arg0, arg1 == null ? IntPtr.Zero : arg1.Handle, arg2 == null ? IntPtr.Zero : arg2.Handle);
			}
		}
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DALGarleLorOnAdapterAuthorized (IntPtr block, IntPtr arg0, IntPtr arg1, IntPtr arg2);
		/// <summary>
		/// This has the same raw shape as the authorization callback, but here the first argument
		/// is an ALGarleLor and the nested block is an ALGarleLorOnAuthorizationStatus.
		/// </summary>
		static internal class SDALGarleLorOnAdapterAuthorized {
			internal readonly static DALGarleLorOnAdapterAuthorized Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALGarleLorOnAdapterAuthorized))]
			static unsafe void Invoke (IntPtr block, IntPtr arg0, IntPtr arg1, IntPtr arg2)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (global::System.Action<ALGarleLor, string, ALGarleLorOnAuthorizationStatus>) (descriptor->Target);
				// arg2 is wrapped through NIDALGarleLorOnAuthorizationStatus.Create, so a zero
				// handle hands the delegate a null callback instead of a wrapper.
				if (del != null)
					del (Runtime.GetNSObject<ALGarleLor> (arg0), NSString.FromHandle (arg1), NIDALGarleLorOnAuthorizationStatus.Create (arg2));
			}
		}
		internal sealed class NIDALGarleLorOnAdapterAuthorized {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALGarleLorOnAdapterAuthorized invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALGarleLorOnAdapterAuthorized (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALGarleLorOnAdapterAuthorized> ();
			}

			/// <summary>
			/// The return type matches the Action that SDALGarleLorOnAdapterAuthorized casts Target
			/// to.
			/// </summary>
			public unsafe static global::System.Action<ALGarleLor, string, ALGarleLorOnAuthorizationStatus> Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDALGarleLorOnAdapterAuthorized ((BlockLiteral *) block).Invoke;
			}

			/// <summary>
			/// As with the authorization callback, the last argument is a nested status block,
			/// wrapped here by NIDALGarleLorOnAuthorizationStatus.
			/// </summary>
			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke (ALGarleLor arg0, string arg1, [BlockProxy (typeof (ObjCRuntime.Trampolines.NIDALGarleLorOnAuthorizationStatus))] ALGarleLorOnAuthorizationStatus arg2)
			{
				unsafe {
					// The steps follow the same order as the authorization callback: create the
					// native string, set up the optional nested block, call, then release the
					// string and clean up the block.
					var nsarg1 = NSString.CreateNative (arg1);
					var block_arg2 = new BlockLiteral ();
					BlockLiteral *block_ptr_arg2 = null;
					if (arg2 != null) {
						// The handler has to match the nested block's delegate type. Pairing arg2
						// with a different S handler would make that handler's cast of Target fail
						// when native code calls the block.
						block_arg2.SetupBlock (SDALGarleLorOnAuthorizationStatus.Handler, arg2);
						block_ptr_arg2 = &block_arg2;
					}
					// The stack block's address, or null, is cast to IntPtr so it fits the raw
					// delegate's parameter.
					invoker (blockPtr, arg0 == null ? IntPtr.Zero : arg0.Handle, nsarg1, (IntPtr) block_ptr_arg2);
					NSString.ReleaseNative (nsarg1);
					if (block_ptr_arg2 != null)
						block_ptr_arg2->CleanupBlock ();
				}
			}
		}
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DALGarleLorOnAppAuthenticated (IntPtr block, IntPtr arg0, IntPtr arg1);
		/// <summary>
		/// This is the native-to-managed side for a callback whose managed form is
		/// Action&lt;ALELM327Session, string&gt;.
		/// </summary>
		static internal class SDALGarleLorOnAppAuthenticated {
			internal readonly static DALGarleLorOnAppAuthenticated Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALGarleLorOnAppAuthenticated))]
			static unsafe void Invoke (IntPtr block, IntPtr arg0, IntPtr arg1)
			{
				var descriptor = (BlockLiteral *) block;
				// Target is cast to the same Action type that the ELM327 session authorized
				// callback further down uses, so a delegate built for one also passes this cast.
				var del = (global::System.Action<ALELM327Session, string>) (descriptor->Target);
				if (del != null)
					del (Runtime.GetNSObject<ALELM327Session> (arg0), NSString.FromHandle (arg1));
			}
		}
		internal sealed class NIDALGarleLorOnAppAuthenticated {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALGarleLorOnAppAuthenticated invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALGarleLorOnAppAuthenticated (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALGarleLorOnAppAuthenticated> ();
			}

			public unsafe static global::System.Action<ALELM327Session, string> Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDALGarleLorOnAppAuthenticated ((BlockLiteral *) block).Invoke;
			}

			/// <summary>
			/// The session argument here is an ALELM327Session, while the similarly named accessory
			/// callback above receives an EASession, even though both delegates have the same raw
			/// shape.
			/// </summary>
			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke (ALELM327Session arg0, string arg1)
			{
				var nsarg1 = NSString.CreateNative (arg1);
				// The session handle is only borrowed from arg0 for the call. The string is the
				// only temporary that needs releasing afterwards.
				invoker (blockPtr, arg0 == null ? IntPtr.Zero : arg0.Handle, nsarg1);
				NSString.ReleaseNative (nsarg1);
			}
		}
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (ALGarleLorOnAuthorizationStatus))]
		internal delegate void DALGarleLorOnAuthorizationStatus (IntPtr block, ALAuthStatus arg0, IntPtr arg1);
		/// <summary>
		/// The static Handler here is the one NIDALGarleLorOnAdapterAuthorized installs in its
		/// nested block, so changes to this signature affect that path too.
		/// </summary>
		static internal class SDALGarleLorOnAuthorizationStatus {
			internal readonly static DALGarleLorOnAuthorizationStatus Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALGarleLorOnAuthorizationStatus))]
			static unsafe void Invoke (IntPtr block, ALAuthStatus arg0, IntPtr arg1)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (ALGarleLorOnAuthorizationStatus) (descriptor->Target);
				if (del != null)
					del (arg0, Runtime.GetNSObject<NSError> (arg1));
			}
		}
		internal sealed class NIDALGarleLorOnAuthorizationStatus {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALGarleLorOnAuthorizationStatus invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALGarleLorOnAuthorizationStatus (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALGarleLorOnAuthorizationStatus> ();
			}

			public unsafe static ALGarleLorOnAuthorizationStatus Create (IntPtr block)
			{
				// Besides direct use, this is what SDALGarleLorOnAdapterAuthorized.Invoke calls to
				// wrap a nested native status block.
				return block == IntPtr.Zero ? null : new NIDALGarleLorOnAuthorizationStatus ((BlockLiteral *) block).Invoke;
			}

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke (ALAuthStatus arg0, NSError arg1)
			{
				invoker (blockPtr, arg0, arg1 == null ? IntPtr.Zero : arg1.Handle);
			}
		}
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (ALGarleLorOnDetected))]
		internal delegate void DALGarleLorOnDetected (IntPtr block, IntPtr arg0);
		/// <summary>
		/// This S class matches SDALAdapterDetectorOnPINDetected: one array handle, converted the
		/// same way.
		/// </summary>
		static internal class SDALGarleLorOnDetected {
			internal readonly static DALGarleLorOnDetected Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALGarleLorOnDetected))]
			static unsafe void Invoke (IntPtr block, IntPtr arg0)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (ALGarleLorOnDetected) (descriptor->Target);
				// The native array becomes an NSObject[] before the delegate sees it, so the
				// delegate never handles the NSArray directly.
				if (del != null)
					del (NSArray.ArrayFromHandle<NSObject> (arg0));
			}
		}
		internal sealed class NIDALGarleLorOnDetected {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALGarleLorOnDetected invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALGarleLorOnDetected (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALGarleLorOnDetected> ();
			}

			public unsafe static ALGarleLorOnDetected Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDALGarleLorOnDetected ((BlockLiteral *) block).Invoke;
			}

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke (NSObject [] arg0)
			{
				// A temporary NSArray is built only for a non-null managed array and is disposed
				// once the call returns.
				var nsa_arg0 = arg0 == null ? null : NSArray.FromNSObjects (arg0);
				invoker (blockPtr, nsa_arg0 == null ? IntPtr.Zero : nsa_arg0.Handle);
				if (nsa_arg0 != null)
					nsa_arg0.Dispose ();
			}
		}
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (ALGarleLorOnSessionClosed))]
		internal delegate void DALGarleLorOnSessionClosed (IntPtr block, IntPtr arg0);
		/// <summary>
		/// The closed callback carries only an error handle and nothing else.
		/// </summary>
		static internal class SDALGarleLorOnSessionClosed {
			internal readonly static DALGarleLorOnSessionClosed Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALGarleLorOnSessionClosed))]
			static unsafe void Invoke (IntPtr block, IntPtr arg0)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (ALGarleLorOnSessionClosed) (descriptor->Target);
				// The single handle is wrapped with GetNSObject<NSError> before the delegate runs.
				if (del != null)
					del (Runtime.GetNSObject<NSError> (arg0));
			}
		}
		internal sealed class NIDALGarleLorOnSessionClosed {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALGarleLorOnSessionClosed invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALGarleLorOnSessionClosed (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALGarleLorOnSessionClosed> ();
			}

			public unsafe static ALGarleLorOnSessionClosed Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDALGarleLorOnSessionClosed ((BlockLiteral *) block).Invoke;
			}

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke (NSError arg0)
			{
				// No temporaries are created here, because the error's existing handle is passed
				// through.
				invoker (blockPtr, arg0 == null ? IntPtr.Zero : arg0.Handle);
			}
		}
		/// <summary>
		/// The bool follows the error handle in the raw signature, and the managed delegate
		/// receives the two in the same order.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (ALELM327SessionOnAuthenticationVerdict))]
		internal delegate void DALELM327SessionOnAuthenticationVerdict (IntPtr block, IntPtr arg0, bool arg1);
		static internal class SDALELM327SessionOnAuthenticationVerdict {
			internal readonly static DALELM327SessionOnAuthenticationVerdict Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALELM327SessionOnAuthenticationVerdict))]
			static unsafe void Invoke (IntPtr block, IntPtr arg0, bool arg1)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (ALELM327SessionOnAuthenticationVerdict) (descriptor->Target);
				if (del != null)
					del (Runtime.GetNSObject<NSError> (arg0), arg1);
			}
		}
		internal sealed class NIDALELM327SessionOnAuthenticationVerdict {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALELM327SessionOnAuthenticationVerdict invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALELM327SessionOnAuthenticationVerdict (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALELM327SessionOnAuthenticationVerdict> ();
			}

			public unsafe static ALELM327SessionOnAuthenticationVerdict Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDALELM327SessionOnAuthenticationVerdict ((BlockLiteral *) block).Invoke;
			}

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke (NSError arg0, bool arg1)
			{
				// For example, Invoke(null, true) sends IntPtr.Zero and then true.
				invoker (blockPtr, arg0 == null ? IntPtr.Zero : arg0.Handle, arg1);
			}
		}
		/// <summary>
		/// The authorization verdict carries only an error handle, unlike the authentication
		/// verdict above, which adds a bool.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (ALELM327SessionOnAuthorizationVerdict))]
		internal delegate void DALELM327SessionOnAuthorizationVerdict (IntPtr block, IntPtr arg0);
		static internal class SDALELM327SessionOnAuthorizationVerdict {
			internal readonly static DALELM327SessionOnAuthorizationVerdict Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALELM327SessionOnAuthorizationVerdict))]
			static unsafe void Invoke (IntPtr block, IntPtr arg0)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (ALELM327SessionOnAuthorizationVerdict) (descriptor->Target);
				// The single error handle is wrapped and passed on.
				if (del != null)
					del (Runtime.GetNSObject<NSError> (arg0));
			}
		}
		internal sealed class NIDALELM327SessionOnAuthorizationVerdict {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALELM327SessionOnAuthorizationVerdict invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALELM327SessionOnAuthorizationVerdict (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALELM327SessionOnAuthorizationVerdict> ();
			}

			public unsafe static ALELM327SessionOnAuthorizationVerdict Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDALELM327SessionOnAuthorizationVerdict ((BlockLiteral *) block).Invoke;
			}

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke (NSError arg0)
			{
				invoker (blockPtr, arg0 == null ? IntPtr.Zero : arg0.Handle);
			}
		}
		/// <summary>
		/// There is no UserDelegateType attribute here, as with the other raw delegates in this
		/// class whose managed side is a generic Action.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DALELM327SessionOnAuthorized (IntPtr block, IntPtr arg0, IntPtr arg1);
		static internal class SDALELM327SessionOnAuthorized {
			internal readonly static DALELM327SessionOnAuthorized Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALELM327SessionOnAuthorized))]
			static unsafe void Invoke (IntPtr block, IntPtr arg0, IntPtr arg1)
			{
				var descriptor = (BlockLiteral *) block;
				// This is the same Action type as in SDALGarleLorOnAppAuthenticated, and the cast
				// behaves the same way.
				var del = (global::System.Action<ALELM327Session, string>) (descriptor->Target);
				if (del != null)
					del (Runtime.GetNSObject<ALELM327Session> (arg0), NSString.FromHandle (arg1));
			}
		}
		internal sealed class NIDALELM327SessionOnAuthorized {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALELM327SessionOnAuthorized invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALELM327SessionOnAuthorized (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALELM327SessionOnAuthorized> ();
			}

			public unsafe static global::System.Action<ALELM327Session, string> Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDALELM327SessionOnAuthorized ((BlockLiteral *) block).Invoke;
			}

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke (ALELM327Session arg0, string arg1)
			{
				// The string handle is created before the call and released after it, as in the
				// other wrappers that take a session and a string.
				var nsarg1 = NSString.CreateNative (arg1);
				invoker (blockPtr, arg0 == null ? IntPtr.Zero : arg0.Handle, nsarg1);
				NSString.ReleaseNative (nsarg1);
			}
		}
		/// <summary>
		/// The session closed callback has the same shape as the socket closed one further down: an
		/// error handle followed by a bool.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (ALELM327SessionOnClosed))]
		internal delegate void DALELM327SessionOnClosed (IntPtr block, IntPtr arg0, bool arg1);
		static internal class SDALELM327SessionOnClosed {
			internal readonly static DALELM327SessionOnClosed Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALELM327SessionOnClosed))]
			static unsafe void Invoke (IntPtr block, IntPtr arg0, bool arg1)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (ALELM327SessionOnClosed) (descriptor->Target);
				// The error is wrapped, and the bool is passed on unchanged in second position.
				if (del != null)
					del (Runtime.GetNSObject<NSError> (arg0), arg1);
			}
		}
		internal sealed class NIDALELM327SessionOnClosed {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALELM327SessionOnClosed invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALELM327SessionOnClosed (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALELM327SessionOnClosed> ();
			}

			public unsafe static ALELM327SessionOnClosed Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDALELM327SessionOnClosed ((BlockLiteral *) block).Invoke;
			}

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke (NSError arg0, bool arg1)
			{
				invoker (blockPtr, arg0 == null ? IntPtr.Zero : arg0.Handle, arg1);
			}
		}
		/// <summary>
		/// This block takes no arguments beyond the block literal itself.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (ALELM327SessionOnNoMoreCommands))]
		internal delegate void DALELM327SessionOnNoMoreCommands (IntPtr block);
		static internal class SDALELM327SessionOnNoMoreCommands {
			internal readonly static DALELM327SessionOnNoMoreCommands Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALELM327SessionOnNoMoreCommands))]
			static unsafe void Invoke (IntPtr block)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (ALELM327SessionOnNoMoreCommands) (descriptor->Target);
				// With no arguments to convert, the only work is the null check on Target.
				if (del != null)
					del ();
			}
		}
		internal sealed class NIDALELM327SessionOnNoMoreCommands {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALELM327SessionOnNoMoreCommands invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALELM327SessionOnNoMoreCommands (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALELM327SessionOnNoMoreCommands> ();
			}

			public unsafe static ALELM327SessionOnNoMoreCommands Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDALELM327SessionOnNoMoreCommands ((BlockLiteral *) block).Invoke;
			}

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke ()
			{
				// Only the copied block pointer is passed, since the raw signature has nothing
				// else.
				invoker (blockPtr);
			}
		}
		/// <summary>
		/// The opened callback carries a single string handle.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (ALELM327SessionOnOpened))]
		internal delegate void DALELM327SessionOnOpened (IntPtr block, IntPtr arg0);
		static internal class SDALELM327SessionOnOpened {
			internal readonly static DALELM327SessionOnOpened Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALELM327SessionOnOpened))]
			static unsafe void Invoke (IntPtr block, IntPtr arg0)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (ALELM327SessionOnOpened) (descriptor->Target);
				// The handle is read as a managed string with NSString.FromHandle.
				if (del != null)
					del (NSString.FromHandle (arg0));
			}
		}
		internal sealed class NIDALELM327SessionOnOpened {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALELM327SessionOnOpened invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALELM327SessionOnOpened (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALELM327SessionOnOpened> ();
			}

			public unsafe static ALELM327SessionOnOpened Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDALELM327SessionOnOpened ((BlockLiteral *) block).Invoke;
			}

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke (string arg0)
			{
				// The single native string is created, handed over and released in that order, so
				// it exists only while the block runs.
				var nsarg0 = NSString.CreateNative (arg0);
				invoker (blockPtr, nsarg0);
				NSString.ReleaseNative (nsarg0);
			}
		}
		/// <summary>
		/// The response callback carries two string handles followed by an error handle.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (ALELM327SessionOnResponse))]
		internal delegate void DALELM327SessionOnResponse (IntPtr block, IntPtr arg0, IntPtr arg1, IntPtr arg2);
		static internal class SDALELM327SessionOnResponse {
			internal readonly static DALELM327SessionOnResponse Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALELM327SessionOnResponse))]
			static unsafe void Invoke (IntPtr block, IntPtr arg0, IntPtr arg1, IntPtr arg2)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (ALELM327SessionOnResponse) (descriptor->Target);
				// The three handles are converted in declaration order, two as strings and the
				// last as NSError.
				if (del != null)
					del (NSString.FromHandle (arg0), NSString.FromHandle (arg1), Runtime.GetNSObject<NSError> (arg2));
			}
		}
		internal sealed class NIDALELM327SessionOnResponse {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALELM327SessionOnResponse invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALELM327SessionOnResponse (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALELM327SessionOnResponse> ();
			}

			public unsafe static ALELM327SessionOnResponse Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDALELM327SessionOnResponse ((BlockLiteral *) block).Invoke;
			}

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke (string arg0, string arg1, NSError arg2)
			{
				// Both strings are created up front so that invoker receives all three handles at
				// once. Each is released only after the block returns.
				var nsarg0 = NSString.CreateNative (arg0);
				var nsarg1 = NSString.CreateNative (arg1);
				// The error is not a temporary, so only the two strings are released afterwards.
				invoker (blockPtr, nsarg0, nsarg1, arg2 == null ? IntPtr.Zero : arg2.Handle);
				NSString.ReleaseNative (nsarg0);
				NSString.ReleaseNative (nsarg1);
			}
		}
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (ALSocketOnClosed))]
		internal delegate void DALSocketOnClosed (IntPtr block, IntPtr arg0, bool arg1);
		/// <summary>
		/// This mirrors the session closed callback: an error handle followed by a bool.
		/// </summary>
		static internal class SDALSocketOnClosed {
			internal readonly static DALSocketOnClosed Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALSocketOnClosed))]
			static unsafe void Invoke (IntPtr block, IntPtr arg0, bool arg1)
			{
				var descriptor = (BlockLiteral *) block;
				// Target must be an ALSocketOnClosed, or the cast throws.
				var del = (ALSocketOnClosed) (descriptor->Target);
				if (del != null)
					del (Runtime.GetNSObject<NSError> (arg0), arg1);
			}
		}
		internal sealed class NIDALSocketOnClosed {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALSocketOnClosed invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALSocketOnClosed (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALSocketOnClosed> ();
			}

			public unsafe static ALSocketOnClosed Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDALSocketOnClosed ((BlockLiteral *) block).Invoke;
			}

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke (NSError arg0, bool arg1)
			{
				invoker (blockPtr, arg0 == null ? IntPtr.Zero : arg0.Handle, arg1);
			}
		}
		/// <summary>
		/// The no-more-data block, like the no-more-commands one, carries only the block literal.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (ALSocketOnNoMoreData))]
		internal delegate void DALSocketOnNoMoreData (IntPtr block);
		static internal class SDALSocketOnNoMoreData {
			internal readonly static DALSocketOnNoMoreData Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALSocketOnNoMoreData))]
			static unsafe void Invoke (IntPtr block)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (ALSocketOnNoMoreData) (descriptor->Target);
				// Nothing is converted; a non-null Target is simply called.
				if (del != null)
					del ();
			}
		}
		internal sealed class NIDALSocketOnNoMoreData {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALSocketOnNoMoreData invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALSocketOnNoMoreData (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALSocketOnNoMoreData> ();
			}

			public unsafe static ALSocketOnNoMoreData Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDALSocketOnNoMoreData ((BlockLiteral *) block).Invoke;
			}

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke ()
			{
				invoker (blockPtr);
			}
		}
		/// <summary>
		/// This block's only argument is a bool, which crosses as a value.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (ALSocketOnOpened))]
		internal delegate void DALSocketOnOpened (IntPtr block, bool arg0);
		static internal class SDALSocketOnOpened {
			internal readonly static DALSocketOnOpened Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALSocketOnOpened))]
			static unsafe void Invoke (IntPtr block, bool arg0)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (ALSocketOnOpened) (descriptor->Target);
				// The bool goes straight to the delegate, so no handle conversion happens on this
				// path.
				if (del != null)
					del (arg0);
			}
		}
		internal sealed class NIDALSocketOnOpened {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALSocketOnOpened invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALSocketOnOpened (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALSocketOnOpened> ();
			}

			public unsafe static ALSocketOnOpened Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDALSocketOnOpened ((BlockLiteral *) block).Invoke;
			}

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke (bool arg0)
			{
				// The bool is forwarded unchanged after the copied block pointer.
				invoker (blockPtr, arg0);
			}
		}
		/// <summary>
		/// The received-data callback carries one handle to a native data object.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (ALSocketOnReceivedData))]
		internal delegate void DALSocketOnReceivedData (IntPtr block, IntPtr arg0);
		static internal class SDALSocketOnReceivedData {
			internal readonly static DALSocketOnReceivedData Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALSocketOnReceivedData))]
			static unsafe void Invoke (IntPtr block, IntPtr arg0)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (ALSocketOnReceivedData) (descriptor->Target);
				// The handle is wrapped as NSData for the delegate.
				if (del != null)
					del (Runtime.GetNSObject<NSData> (arg0));
			}
		}
		internal sealed class NIDALSocketOnReceivedData {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALSocketOnReceivedData invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALSocketOnReceivedData (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALSocketOnReceivedData> ();
			}

			public unsafe static ALSocketOnReceivedData Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDALSocketOnReceivedData ((BlockLiteral *) block).Invoke;
			}

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke (NSData arg0)
			{
				// The NSData handle is passed as it is; no bytes are copied here and nothing is
				// released afterwards.
				invoker (blockPtr, arg0 == null ? IntPtr.Zero : arg0.Handle);
			}
		}
		/// <summary>
		/// nint is the pointer-sized integer, so the count is 32 or 64 bits wide depending on the
		/// process, and it crosses without conversion.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		[UserDelegateType (typeof (ALSocketOnSendVerdict))]
		internal delegate void DALSocketOnSendVerdict (IntPtr block, IntPtr arg0, nint arg1, IntPtr arg2);
		static internal class SDALSocketOnSendVerdict {
			internal readonly static DALSocketOnSendVerdict Handler = Invoke;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			[MonoPInvokeCallback (typeof (DALSocketOnSendVerdict))]
			static unsafe void Invoke (IntPtr block, IntPtr arg0, nint arg1, IntPtr arg2)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (ALSocketOnSendVerdict) (descriptor->Target);
				// The count reaches the delegate unchanged, between the wrapped data and the
				// wrapped error.
				if (del != null)
					del (Runtime.GetNSObject<NSData> (arg0), arg1, Runtime.GetNSObject<NSError> (arg2));
			}
		}
		internal sealed class NIDALSocketOnSendVerdict {
			IntPtr blockPtr;
			ObjCRuntime.Trampolines.DALSocketOnSendVerdict invoker;

			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			public unsafe NIDALSocketOnSendVerdict (BlockLiteral *block)
			{
				blockPtr = BlockLiteral.Copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DALSocketOnSendVerdict> ();
			}

			public unsafe static ALSocketOnSendVerdict Create (IntPtr block)
			{
				return block == IntPtr.Zero ? null : new NIDALSocketOnSendVerdict ((BlockLiteral *) block).Invoke;
			}

			/// <summary>
			/// The argument order is data, then a count, then an error.
			/// </summary>
			[MethodImplAttribute (MethodImplOptions.NoInlining)]
			void Invoke (NSData arg0, nint arg1, NSError arg2)
			{
				// For example, Invoke(d, 12, null) sends d.Handle, then 12, then IntPtr.Zero.
				invoker (blockPtr, arg0 == null ? IntPtr.Zero : arg0.Handle, arg1, arg2 == null ? IntPtr.Zero : arg2.Handle);
			}
		}
	}
}
