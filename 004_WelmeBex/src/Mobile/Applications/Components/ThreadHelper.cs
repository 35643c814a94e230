using System;
using System.Threading;

using BigTed;

using Foundation;

using UIKit;

namespace WelmeBex.Mobile.Applications.Components
{
	/// <summary>
	/// Helper class to perform operations on of the main UI thread.
	/// </summary>
	internal static class ThreadHelper
	{
		/// <summary>
		/// The <c>NSObject</c> that is dispatched.
		/// </summary>
		private static NSObject dispatchObject;

		/// <summary>
		/// Asynchronously execute the given delegate on the main UI thread.
		/// </summary>
		/// <param name="del">Asynchronously executed delegate.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AsyncExecute(Action del)
		{
			UIApplication.SharedApplication.BeginInvokeOnMainThread(del);
		}

		/// <summary>
		/// Asynchronously execute the given delegate on the main UI thread.
		/// </summary>
		/// <param name="del">Asynchronously executed delegate.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AsyncExecuteLogError(Action del)
		{
		}

		/// <summary>
		/// Asynchronously execute the given delegate on the main UI thread.
		/// </summary>
		/// <param name="del">Asynchronously executed delegate.</param>
		/// <param name="argument">The argument to pass to the delegate.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AsyncExecute(WaitCallback del, object argument)
		{
		}

		/// <summary>
		/// Asynchronously execute the given delegate on the main UI thread.
		/// </summary>
		/// <param name="del">Asynchronously executed delegate.</param>
		/// <param name="argument">The argument to pass to the delegate.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AsyncExecuteLogError(Action<object> del, object argument)
		{
		}

		/// <summary>
		/// Asynchronously execute the given delegate on the main UI thread.
		/// </summary>
		/// <typeparam name="T">Type of argument to <c>del</c>.</typeparam>
		/// <param name="del">Asynchronously executed delegate.</param>
		/// <param name="argument">The argument to pass to the delegate.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AsyncExecuteLogError<T>(Action<T> del, T argument)
		{
		}

		/// <summary>
		/// Asynchronously execute the given delegate on the main UI thread and display an error
		/// dialog, if any exceptions are thrown by the delegate.
		/// </summary>
		/// <param name="del">Asynchronously executed delegate.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AsyncExecuteDisplayError(Action del)
		{
		}

		/// <summary>
		/// Synchronously execute the given delegate on the main UI thread.
		/// </summary>
		/// <param name="del">Synchronously executed delegate.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SyncExecute(Action del)
		{
		}

		/// <summary>
		/// Synchronously execute the given delegate on the main UI thread.
		/// </summary>
		/// <param name="nothing">The object used for lock semantics.</param>
		/// <param name="del">Synchronously executed delegate.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SyncExecuteLogError(object nothing, Action del)
		{
		}

		/// <summary>
		/// Synchronously execute the given delegate on the main UI thread.
		/// </summary>
		/// <param name="del">Synchronously executed delegate.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SyncExecuteLogError(Action del)
		{
		}

		/// <summary>
		/// Synchronously execute the given delegate on the main UI thread and display an error
		/// dialog, if any exceptions are thrown by the delegate.
		/// </summary>
		/// <param name="del">Synchronously executed delegate.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SyncExecuteDisplayError(Action del)
		{
		}
	}
}
