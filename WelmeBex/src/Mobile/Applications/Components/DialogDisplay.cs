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
		/// An error is shown this long after it is reported.
		/// </summary>
		private const int ErrorDelayMilliseconds = 500;

		/// <summary>
		/// Initializes a new instance of the DialogDisplay class.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DialogDisplay()
		{
			activeDialogs = new Dictionary<DialogId, UIAlertView>(new DialogIdComparer());
		}

		/// <summary>
		/// Show a generic error message triggered with the given dialogId.
		/// </summary>
		/// <param name="dialogId">The event triggering this message.</param>
		/// <param name="ex">The exception creating this error message.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Show(DialogId dialogId, Exception ex)
		{
			DelayInvokeOnMainThreadAndShowError(() => Show(dialogId, ex.Message), ErrorDelayMilliseconds);
		}

		/// <summary>
		/// Invokes the action on the main thread after the given delay.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void DelayInvokeOnMainThreadAndShowError(Action action, int delayMilliseconds)
		{
			App.InvokeOnMainThreadDelayed(delayMilliseconds, action);
		}

		/// <summary>
		/// Show a generic error message triggered with the given dialogId.
		/// </summary>
		/// <param name="dialogId">The event triggering this message.</param>
		/// <param name="message">The message itself.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Show(DialogId dialogId, string message)
		{
			App.InvokeOnMainThread(() =>
			{
				// A dialog already shown for this id takes the new message instead of a second dialog.
				UIAlertView alert;
				if (activeDialogs.TryGetValue(dialogId, out alert))
				{
					alert.Message = message;
					return;
				}

				alert = new UIAlertView(AppGlobals.AppName, message, null, "OK", null);
				alert.Dismissed += AlertDialog_Dismissed;
				activeDialogs[dialogId] = alert;
				alert.Show();
			});
		}

		/// <summary>
		/// Set message on an existing alert dialog.
		/// </summary>
		/// <param name="dialogId">The DialogId of the existing dialog.</param>
		/// <param name="message">The message to set.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetMessage(DialogId dialogId, string message)
		{
			App.InvokeOnMainThread(() =>
			{
				UIAlertView alert;
				if (activeDialogs.TryGetValue(dialogId, out alert))
					alert.Message = message;
			});
		}

		/// <summary>
		/// Handles the dismissal of an alert dialog.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AlertDialog_Dismissed(object sender, UIButtonEventArgs e)
		{
			foreach (var entry in activeDialogs)
			{
				if (entry.Value == sender)
				{
					activeDialogs.Remove(entry.Key);
					break;
				}
			}
		}

		/// <summary>
		/// Dismiss the alert dialog corresponding to the provided dialogId
		/// </summary>
		/// <param name="dialogId">The DialogId of targeted dialog.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dismiss(DialogId dialogId)
		{
			App.InvokeOnMainThread(() =>
			{
				UIAlertView alert;
				if (activeDialogs.TryGetValue(dialogId, out alert))
					alert.DismissWithClickedButtonIndex(alert.CancelButtonIndex, true);
			});
		}

		/// <summary>
		/// Dispose of the currently active alert dialogs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			foreach (var dialogId in new List<DialogId>(activeDialogs.Keys))
				Dismiss(dialogId);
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

			public bool Equals(DialogId x, DialogId y)
			{
				return x == y;
			}

			public int GetHashCode(DialogId dialogId)
			{
				return (int)dialogId;
			}
		}
	}
}
