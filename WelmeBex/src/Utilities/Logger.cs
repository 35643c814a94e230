using System;
using System.Collections.Generic;
using System.IO;
using WelmeBex.Utilities.FileManagement;

namespace WelmeBex.Utilities
{
	/// <summary>
	/// The app's message log: kept in memory and added to Library/Messages.log when saved.
	/// </summary>
	public class Logger
	{
		public enum LogItemType { Debug, Error, UserGenerated, UserActivityComplete }

		public enum AlertPresentationOption { Access }

		/// <summary>
		/// Logs the message with its error (an exception or an NSError) and shows it to the user.
		/// </summary>
		public static void Log(string message, object error, LogItemType type, AlertPresentationOption option)
		{
			Log(message + ": " + error, type);
			new UIKit.UIAlertView(message, (error as Exception)?.Message ?? (error as Foundation.NSError)?.LocalizedDescription, null, "OK").Show();
		}

		private static readonly List<string> unsaved = new List<string>();

		public static void Log(string message, LogItemType type)
		{
			lock (unsaved) unsaved.Add(string.Format("{0:u} {1}: {2}", DateTime.Now, type, message.TrimEnd()));
		}

		/// <summary>
		/// Logs a message of a category.
		/// </summary>
		public void Log(string message, string category, LogItemType type) => AppLogger.Log(message, category, type);

		/// <summary>
		/// Empties the log, the saved part too.
		/// </summary>
		public static void ClearLog()
		{
			lock (unsaved)
			{
				unsaved.Clear();
				File.Delete(Path.Combine(AppDirectories.Library, "Messages.log"));
			}
		}

		public static void SaveChanges()
		{
			lock (unsaved)
			{
				File.AppendAllLines(Path.Combine(AppDirectories.Library, "Messages.log"), unsaved);
				unsaved.Clear();
			}
		}
	}

	public static class AppLogger
	{
		public static void Log(string message, string category, Logger.LogItemType type, bool saveNow = false)
		{
			Logger.Log(category + ": " + message, type);
			if (saveNow) Logger.SaveChanges();
		}
	}
}
