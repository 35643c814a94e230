using System;
using System.Diagnostics;

namespace WelmeBex
{
	/// <summary>
	/// An error of the app itself, as opposed to one thrown by the platform.
	/// </summary>
	public class WelmeBexException : Exception
	{
		public WelmeBexException(string message, Exception innerException = null) : base(message, innerException) { }
	}

	public static class ExceptionLogExtensions
	{
		/// <summary>
		/// Writes the exception to the trace log.
		/// </summary>
		public static void Log(this Exception exception)
		{
			Trace.TraceError(exception.ToString());
		}
	}
}
