using System;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// A screen that reads from the vehicle through the scan tool connection. It reads its data
	/// when its view loads; the reading runs off the main thread and hands its results back
	/// through UpdateControls.
	/// </summary>
	public class ScanToolConnectionUIViewController : BaseDialogViewController
	{
		public override void ViewDidLoad()
		{
			base.ViewDidLoad();
			ReadData();
		}

		protected virtual void ReadData() { }

		/// <summary>
		/// Runs the action on the main thread, where the screen's elements may change.
		/// </summary>
		protected void UpdateControls(Action action)
		{
			InvokeOnMainThread(action);
		}
	}

	public class ScanToolConnectionDialogViewController : ScanToolConnectionUIViewController { }
}
