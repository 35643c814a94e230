using System;

namespace WelmeBex.Utilities
{
	/// <summary>
	/// A status message with the time it was made.
	/// </summary>
	public class StatusMessage
	{
		public StatusMessage(string message)
		{
			Message = message;
			Time = DateTime.Now;
		}

		public string Message { get; private set; }

		public DateTime Time { get; private set; }
	}
}
