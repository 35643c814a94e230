using System;
using WelmeBex.Mobile.Applications;

namespace WelmeBex.iOS.Debug
{
	/// <summary>
	/// Tells listeners when debug mode is turned on or off.
	/// </summary>
	internal static class PerformSelectorTransmissionPair
	{
		internal static event EventHandler<BoolChangedEventArgs> DebugModeUpdated;
	}
}
