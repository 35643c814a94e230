using System;
using System.Globalization;
using System.IO;
using System.Text;
using UIKit;
using WelmeBex.Utilities;

namespace WelmeBex.iOS.Debug
{
	/// <summary>
	/// Writes the debug log, a text file in its debug directory. Without a directory it only formats
	/// exceptions.
	/// </summary>
	public class DebugLogger
	{
		const string LogFileName = "debug.log";

		readonly string context;
		TextWriter console;

		public DebugLogger(string context)
		{
			this.context = context;
		}

		public DebugLogger(string context, string debugDirectory) : this(context)
		{
			DebugDirectory = debugDirectory;
			Directory.CreateDirectory(debugDirectory);
		}

		public string DebugDirectory { get; private set; }

		public void ClearLogs()
		{
			foreach (var file in Directory.GetFiles(DebugDirectory))
				File.Delete(file);
		}

		public void WriteApplicationStart()
		{
			write("Application start: " + context);
		}

		public void WriteApplicationStop()
		{
			write("Application stop: " + context);
		}

		public void WriteDebugInfo()
		{
			var device = UIDevice.CurrentDevice;
			write(string.Format("Device: {0} {1} {2}", device.Model, device.SystemName, device.SystemVersion));
		}

		public void WriteStatusMessage(StatusMessage message)
		{
			write(message.Message, message.Time);
		}

		public void WriteDebugMessage(string message)
		{
			write(message);
		}

		public void LogError(Exception ex)
		{
			write("Error: " + ex);
		}

		public void WriteException(Exception ex, Stream stream)
		{
			var bytes = Encoding.UTF8.GetBytes(ex.GetType().Name + ": " + ex.Message);
			stream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// Console output goes to the debug log until it is restored.
		/// </summary>
		public void RedirectConsoleLogging()
		{
			if (console != null)
				return;
			console = Console.Out;
			Console.SetOut(TextWriter.Synchronized(new StreamWriter(Path.Combine(DebugDirectory, "console.log"), true) { AutoFlush = true }));
		}

		public void RestoreConsoleLogging()
		{
			if (console == null)
				return;
			var redirected = Console.Out;
			Console.SetOut(console);
			console = null;
			redirected.Dispose();
		}

		void write(string text, DateTime? time = null)
		{
			if (DebugDirectory == null)
				return;
			var line = (time ?? DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + text + Environment.NewLine;
			// A log that cannot be written (its folder gone) loses the line rather than the app.
			lock (this)
				try { File.AppendAllText(Path.Combine(DebugDirectory, LogFileName), line); }
				catch (IOException) { }
		}
	}
}
