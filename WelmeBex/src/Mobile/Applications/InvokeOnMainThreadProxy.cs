using System;
using Foundation;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// Runs an action on the main thread, from whichever thread creates it.
	/// </summary>
	public class InvokeOnMainThreadProxy : NSObject
	{
		public InvokeOnMainThreadProxy(Action action)
		{
			InvokeOnMainThread(action);
		}
	}
}
