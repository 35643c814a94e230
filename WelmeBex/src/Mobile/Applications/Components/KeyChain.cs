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

		/// <summary>
		/// The value kept under the key, or null when there is none.
		/// </summary>
		public static string GetValue(string key)
		{
			SecStatusCode status;
			var record = SecKeyChain.QueryAsRecord(new SecRecord(SecKind.GenericPassword) { Service = ServiceName, Account = key }, out status);
			return status == SecStatusCode.Success ? System.Text.Encoding.UTF8.GetString(record.ValueData.ToArray()) : null;
		}

		/// <summary>
		/// Keeps the value under the key, in place of any value kept before.
		/// </summary>
		public static void SetValue(string key, string value)
		{
			var record = new SecRecord(SecKind.GenericPassword) { Service = ServiceName, Account = key };
			SecKeyChain.Remove(record);
			record.ValueData = NSData.FromString(value);
			SecKeyChain.Add(record);
		}
	}
}
