using System;
using System.Collections.Generic;

using WelmeBex.Resources;
using WelmeBex.Resources.General;

using UIKit;

namespace WelmeBex.Mobile.Applications.Components
{
	/// <summary>
	/// A mock ViewModel operating directly on the UI.
	/// </summary>
	internal class DialogDisplay : IDialogDisplay, IDisposable
	{
		/// <summary>
		/// The collection of alert dialogs that are currently being displayed to the user.
		/// </summary>
		private Dictionary<DialogId, UIAlertView> activeDialogs;

		/// <summary>
		/// Initializes a new instance of the DialogDisplay class.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DialogDisplay()
		{
		}

		/// <summary>
		/// Show a generic error message triggered with the given dialogId.
		/// </summary>
		/// <param name="dialogId">The event triggering this message.</param>
		/// <param name="ex">The exception creating this error message.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Show(DialogId dialogId, Exception ex)
		{
		}

		/// <summary>
		/// Invokes the action on the main thread after the given delay.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void DelayInvokeOnMainThreadAndShowError(Action action, int delayMilliseconds)
		{
		}

		/// <summary>
		/// Show a generic error message triggered with the given dialogId.
		/// </summary>
		/// <param name="dialogId">The event triggering this message.</param>
		/// <param name="message">The message itself.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Show(DialogId dialogId, string message)
		{
		}

		/// <summary>
		/// Set message on an existing alert dialog.
		/// </summary>
		/// <param name="dialogId">The DialogId of the existing dialog.</param>
		/// <param name="message">The message to set.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetMessage(DialogId dialogId, string message)
		{
		}

		/// <summary>
		/// Handles the dismissal of an alert dialog.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AlertDialog_Dismissed(object sender, UIButtonEventArgs e)
		{
		}

		/// <summary>
		/// Dismiss the alert dialog corresponding to the provided dialogId
		/// </summary>
		/// <param name="dialogId">The DialogId of targeted dialog.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dismiss(DialogId dialogId)
		{
		}

		/// <summary>
		/// Dispose of the currently active alert dialogs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose()
		{
		}

		/// <summary>
		/// Comparer class used when performing dictionary look-ups of DialogId values.
		/// </summary>
		private class DialogIdComparer : IEqualityComparer<DialogId>
		{
			/// <summary>
			/// Initializes a new instance of the DialogIdComparer class.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public DialogIdComparer()
			{
			}
		}
	}
}
