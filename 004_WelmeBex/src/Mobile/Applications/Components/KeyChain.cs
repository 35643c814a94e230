using System;

using Foundation;
using Security;

namespace WelmeBex.Mobile.Applications.Components
{
	/// <summary>
	/// Manages insertion and retrieval of stored data values in the Keychain.
	/// </summary>
	public static class KeyChain
	{
		/// <summary>
		/// The service name to read/write within the keychain.
		/// </summary>
		private static readonly string ServiceName = "monotouch.keychain." + AppGlobals.AppName.Replace(" ", String.Empty);
	}
}
