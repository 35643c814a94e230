using System;

namespace WelmeBex.Utilities
{
	/// <summary>
	/// The app's status log (StatusDisplay): messages and errors go to the debug log. The purchase code's
	/// info, trace and tracked exceptions are messages and errors of the same log.
	/// </summary>
	public interface IStatusLog
	{
		void AddMessage(string message);
		void LogError(Exception ex);

		void LogInfo(string message) => AddMessage(message);
		void Write(string message) => AddMessage(message);
		void UpdateStatus(string message) => AddMessage(message);
		void TrackException(Exception ex) => LogError(ex);
		void TrackException(Exception ex, string category) => LogError(ex);
	}
}
