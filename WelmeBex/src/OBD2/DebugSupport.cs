using System;

namespace WelmeBex.OBD2
{
	public static class DebugSupport
	{
		/// <summary>
		/// Writes the exception to the debug output (standard error) and returns the text written.
		/// </summary>
		public static string FormatException(Exception e)
		{
			var text = e.GetType().Name + ": " + e.Message;
			Console.Error.WriteLine(text);
			return text;
		}
	}
}
