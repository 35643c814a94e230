// Stand-in for the objc_msgSend entry points of a binding's Messaging class: each sends its message through the runtime stand-in.
using System;

namespace ObjCRuntime
{
	public static class Messaging
	{
		/// <summary>
		/// Every entry here calls Runtime.Send instead of native objc_msgSend. A null answer comes
		/// back as zero, both for a nil receiver, as natively, and for a selector no [Export] of a
		/// managed object answers, where the native runtime raises an unrecognized-selector
		/// exception.
		/// </summary>
		public static IntPtr IntPtr_objc_msgSend(IntPtr receiver, IntPtr selector) => (IntPtr)(Runtime.Send(receiver, selector) ?? default(IntPtr));
		/// <summary>
		/// The Super entries take the receiver itself, not a pointer to an objc_super struct as
		/// native objc_msgSendSuper does, so the method is looked up from the receiver's own type
		/// rather than from its superclass.
		/// </summary>
		public static IntPtr IntPtr_objc_msgSendSuper(IntPtr superReceiver, IntPtr selector) => (IntPtr)(Runtime.Send(superReceiver, selector) ?? default(IntPtr));
		public static IntPtr IntPtr_objc_msgSendSuper_IntPtr(IntPtr superReceiver, IntPtr selector, IntPtr arg1) => (IntPtr)(Runtime.Send(superReceiver, selector, arg1) ?? default(IntPtr));
		public static IntPtr IntPtr_objc_msgSendSuper_IntPtr_IntPtr(IntPtr superReceiver, IntPtr selector, IntPtr arg1, IntPtr arg2) => (IntPtr)(Runtime.Send(superReceiver, selector, arg1, arg2) ?? default(IntPtr));
		public static IntPtr IntPtr_objc_msgSendSuper_IntPtr_IntPtr_NSString(IntPtr superReceiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3) => (IntPtr)(Runtime.Send(superReceiver, selector, arg1, arg2, arg3) ?? default(IntPtr));
		public static IntPtr IntPtr_objc_msgSendSuper_IntPtr_NSString(IntPtr superReceiver, IntPtr selector, IntPtr arg1, IntPtr arg2) => (IntPtr)(Runtime.Send(superReceiver, selector, arg1, arg2) ?? default(IntPtr));
		public static IntPtr IntPtr_objc_msgSend_IntPtr(IntPtr receiver, IntPtr selector, IntPtr arg1) => (IntPtr)(Runtime.Send(receiver, selector, arg1) ?? default(IntPtr));
		public static IntPtr IntPtr_objc_msgSend_IntPtr_IntPtr(IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2) => (IntPtr)(Runtime.Send(receiver, selector, arg1, arg2) ?? default(IntPtr));
		public static IntPtr IntPtr_objc_msgSend_IntPtr_IntPtr_NSString(IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3) => (IntPtr)(Runtime.Send(receiver, selector, arg1, arg2, arg3) ?? default(IntPtr));
		public static IntPtr IntPtr_objc_msgSend_IntPtr_NSString(IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2) => (IntPtr)(Runtime.Send(receiver, selector, arg1, arg2) ?? default(IntPtr));
		public static nint nint_objc_msgSend(IntPtr receiver, IntPtr selector) => (nint)(Runtime.Send(receiver, selector) ?? default(nint));
		public static void void_objc_msgSend(IntPtr receiver, IntPtr selector) => Runtime.Send(receiver, selector);
		public static void void_objc_msgSend_IntPtr(IntPtr receiver, IntPtr selector, IntPtr arg1) => Runtime.Send(receiver, selector, arg1);
		public static void void_objc_msgSend_IntPtr_IntPtr(IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2) => Runtime.Send(receiver, selector, arg1, arg2);
		public static void void_objc_msgSend_IntPtr_IntPtr_IntPtr(IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3) => Runtime.Send(receiver, selector, arg1, arg2, arg3);
		public static void void_objc_msgSend_IntPtr_IntPtr_IntPtr_IntPtr(IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4) => Runtime.Send(receiver, selector, arg1, arg2, arg3, arg4);
		public static void void_objc_msgSend_IntPtr_NSString_IntPtr_IntPtr(IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4) => Runtime.Send(receiver, selector, arg1, arg2, arg3, arg4);
		public static void void_objc_msgSend_IntPtr_NSString_NSString_IntPtr_IntPtr(IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5) => Runtime.Send(receiver, selector, arg1, arg2, arg3, arg4, arg5);
		public static void void_objc_msgSend_NSString(IntPtr receiver, IntPtr selector, IntPtr arg1) => Runtime.Send(receiver, selector, arg1);
		public static void void_objc_msgSend_NSString_IntPtr(IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2) => Runtime.Send(receiver, selector, arg1, arg2);
		public static void void_objc_msgSend_NSString_IntPtr_IntPtr(IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3) => Runtime.Send(receiver, selector, arg1, arg2, arg3);
		public static void void_objc_msgSend_NSString_IntPtr_IntPtr_IntPtr(IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4) => Runtime.Send(receiver, selector, arg1, arg2, arg3, arg4);
		public static void void_objc_msgSend_NSString_IntPtr_IntPtr_IntPtr_IntPtr(IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5) => Runtime.Send(receiver, selector, arg1, arg2, arg3, arg4, arg5);
		public static void void_objc_msgSend_NSString_IntPtr_IntPtr_IntPtr_NSString_IntPtr_IntPtr(IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, IntPtr arg7) => Runtime.Send(receiver, selector, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		public static void void_objc_msgSend_NSString_NSString_IntPtr_IntPtr(IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4) => Runtime.Send(receiver, selector, arg1, arg2, arg3, arg4);
		public static void void_objc_msgSend_NSString_NSString_IntPtr_IntPtr_IntPtr(IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5) => Runtime.Send(receiver, selector, arg1, arg2, arg3, arg4, arg5);
		public static void void_objc_msgSend_NSString_NSString_IntPtr_IntPtr_IntPtr_NSString_IntPtr_IntPtr(IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, IntPtr arg7, IntPtr arg8) => Runtime.Send(receiver, selector, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		public static void void_objc_msgSend_NSString_NSString_IntPtr_NSString_IntPtr_NSString_IntPtr_IntPtr(IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, IntPtr arg7, IntPtr arg8) => Runtime.Send(receiver, selector, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
		public static void void_objc_msgSend_bool(IntPtr receiver, IntPtr selector, bool arg1) => Runtime.Send(receiver, selector, arg1);
		public static void void_objc_msgSend_bool_NSString(IntPtr receiver, IntPtr selector, bool arg1, IntPtr arg2) => Runtime.Send(receiver, selector, arg1, arg2);
		public static void void_objc_msgSend_double(IntPtr receiver, IntPtr selector, double arg1) => Runtime.Send(receiver, selector, arg1);
		public static void void_objc_msgSend_nint(IntPtr receiver, IntPtr selector, nint arg1) => Runtime.Send(receiver, selector, arg1);
	}
}
