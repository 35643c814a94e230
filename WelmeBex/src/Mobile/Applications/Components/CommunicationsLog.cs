using System;
using System.Collections.Generic;

namespace WelmeBex.Mobile.Applications.Components
{
	/// <summary>
	/// The log of what the app's imports, exports and communications did.
	/// </summary>
	internal static class CommunicationsLog
	{
		internal enum LogType { Preferences, Dashboards, GraphedPids, TripLog, UserPids, Vehicles, Statistics, ImportExport }

		internal enum MessageType { Error, Success }

		public static readonly List<string> Entries = new List<string>();

		public static void Log(MessageType messageType, LogType logType, string format, params object[] args)
		{
			lock (Entries) Entries.Add(string.Format("{0} {1}: {2}", messageType, logType, string.Format(format, args)));
		}
	}
}
