using System;

namespace WelmeBex.Utilities
{
	/// <summary>
	/// Where a component reports its status messages and errors.
	/// </summary>
	public interface IStatusLog
	{
		void AddMessage(string message);

		void LogError(Exception ex);
	}
}
