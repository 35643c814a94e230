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
		/// The delegate, with what it throws caught and handed to the report.
		/// </summary>
		private static Action Catching(Action del, Action<Exception> report)
		{
			return () =>
			{
				try { del(); }
				catch (Exception ex) { report(ex); }
			};
		}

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
			UIApplication.SharedApplication.BeginInvokeOnMainThread(Catching(del, StatusDisplay.Current.LogError));
		}

		/// <summary>
		/// Asynchronously execute the given delegate on the main UI thread.
		/// </summary>
		/// <param name="del">Asynchronously executed delegate.</param>
		/// <param name="argument">The argument to pass to the delegate.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AsyncExecute(WaitCallback del, object argument)
		{
			UIApplication.SharedApplication.BeginInvokeOnMainThread(() => del(argument));
		}

		/// <summary>
		/// Asynchronously execute the given delegate on the main UI thread.
		/// </summary>
		/// <param name="del">Asynchronously executed delegate.</param>
		/// <param name="argument">The argument to pass to the delegate.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AsyncExecuteLogError(Action<object> del, object argument)
		{
			AsyncExecuteLogError(() => del(argument));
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
			AsyncExecuteLogError(() => del(argument));
		}

		/// <summary>
		/// Asynchronously execute the given delegate on the main UI thread and display an error
		/// dialog, if any exceptions are thrown by the delegate.
		/// </summary>
		/// <param name="del">Asynchronously executed delegate.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AsyncExecuteDisplayError(Action del)
		{
			UIApplication.SharedApplication.BeginInvokeOnMainThread(Catching(del, StatusDisplay.Current.DisplayError));
		}

		/// <summary>
		/// Synchronously execute the given delegate on the main UI thread.
		/// </summary>
		/// <param name="del">Synchronously executed delegate.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SyncExecute(Action del)
		{
			UIApplication.SharedApplication.InvokeOnMainThread(del);
		}

		/// <summary>
		/// Synchronously execute the given delegate on the main UI thread.
		/// </summary>
		/// <param name="nothing">The object used for lock semantics.</param>
		/// <param name="del">Synchronously executed delegate.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SyncExecuteLogError(object nothing, Action del)
		{
			SyncExecuteLogError(del);
		}

		/// <summary>
		/// Synchronously execute the given delegate on the main UI thread.
		/// </summary>
		/// <param name="del">Synchronously executed delegate.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SyncExecuteLogError(Action del)
		{
			UIApplication.SharedApplication.InvokeOnMainThread(Catching(del, StatusDisplay.Current.LogError));
		}

		/// <summary>
		/// Synchronously execute the given delegate on the main UI thread and display an error
		/// dialog, if any exceptions are thrown by the delegate.
		/// </summary>
		/// <param name="del">Synchronously executed delegate.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SyncExecuteDisplayError(Action del)
		{
			UIApplication.SharedApplication.InvokeOnMainThread(Catching(del, StatusDisplay.Current.DisplayError));
		}
	}
}
