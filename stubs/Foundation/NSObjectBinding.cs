// Stand-in for the binding members of Foundation's NSObject: its handle in the Objective-C runtime stand-in, and the native object that a binding's wrapper allocates.
using System;
using ObjCRuntime;

namespace Foundation
{
	public partial class NSObject
	{
		IntPtr handle;

		/// <summary>The object's handle; one that has not yet crossed to Objective-C gets one when first asked.</summary>
		public IntPtr Handle
		{
			get => handle != IntPtr.Zero ? handle : (handle = Runtime.Register(this));
			protected set { handle = value; Runtime.SetPeer(value, this); }
		}

		/// <summary>True for an instance of a binding's own class, false for a managed subclass of it.</summary>
		protected bool IsDirectBinding => Runtime.IsWrapper(GetType());

		public IntPtr SuperHandle => Handle;

		internal void AdoptHandle(IntPtr h) => Handle = h;

		internal void ForgetHandle(IntPtr h) { if (handle == h) handle = IntPtr.Zero; }

		/// <summary>A binding's wrapper allocates its native object; made with the default constructor, it also sends it init.</summary>
		void AllocIfNeeded(bool init)
		{
			var name = Runtime.WrappedClass(GetType());
			if (name == null) return;
			Handle = Runtime.Alloc(name);
			if (init) Handle = Messaging.IntPtr_objc_msgSend(Handle, Selector.GetHandle("init"));
		}
	}
}
