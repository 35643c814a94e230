// Stand-in for the Blocks runtime as Xamarin's BlockLiteral uses it: a block runs a delegate (a trampoline, or native code) and may carry the managed delegate behind it.
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObjCRuntime
{
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct BlockLiteral
	{
		IntPtr invoke;	// GCHandle of the delegate the block runs; its first argument is the block
		IntPtr target;	// GCHandle of the managed delegate a trampoline hands the arguments to

		public void SetupBlock(Delegate trampoline, Delegate userDelegate)
		{
			invoke = GCHandle.ToIntPtr(GCHandle.Alloc(trampoline));
			target = GCHandle.ToIntPtr(GCHandle.Alloc(userDelegate));
		}

		public void CleanupBlock() { Free(ref invoke); Free(ref target); }

		public object Target => target == IntPtr.Zero ? null : GCHandle.FromIntPtr(target).Target;

		/// <summary>The block's code as a delegate of the given type.</summary>
		public T GetDelegateForBlock<T>() where T : Delegate
		{
			var d = (Delegate)GCHandle.FromIntPtr(invoke).Target;
			return d as T ?? (T)Delegate.CreateDelegate(typeof(T), d.Target, d.Method);
		}

		/// <summary>_Block_copy: a heap copy that outlives the call that handed the block over.</summary>
		public static IntPtr Copy(IntPtr block)
		{
			if (block == IntPtr.Zero) return block;
			var b = (BlockLiteral*)block;
			return Create((Delegate)GCHandle.FromIntPtr(b->invoke).Target, b->Target as Delegate);
		}

		/// <summary>A heap block running the delegate, as native code makes one.</summary>
		public static IntPtr Create(Delegate invoke, Delegate target = null)
		{
			var b = (BlockLiteral*)Marshal.AllocHGlobal(sizeof(BlockLiteral));
			b->invoke = GCHandle.ToIntPtr(GCHandle.Alloc(invoke));
			b->target = target == null ? IntPtr.Zero : GCHandle.ToIntPtr(GCHandle.Alloc(target));
			return (IntPtr)b;
		}

		/// <summary>_Block_release of a heap block.</summary>
		public static void Release(IntPtr block)
		{
			if (block == IntPtr.Zero) return;
			((BlockLiteral*)block)->CleanupBlock();
			Marshal.FreeHGlobal(block);
		}

		/// <summary>Calls the block as native code does; objects and strings pass as their handles.</summary>
		public static void Invoke(IntPtr block, params object[] args)
		{
			if (block == IntPtr.Zero) return;
			var d = (Delegate)GCHandle.FromIntPtr(((BlockLiteral*)block)->invoke).Target;
			d.DynamicInvoke(new object[] { block }.Concat(args.Select(Runtime.ToNative)).ToArray());
		}

		static void Free(ref IntPtr handle)
		{
			if (handle != IntPtr.Zero) GCHandle.FromIntPtr(handle).Free();
			handle = IntPtr.Zero;
		}
	}
}
