using System;
using System.IO;
using System.Linq;
using MessageUI;
using WelmeBex.Mobile.Applications.Logs;
using WelmeBex.OBD2;
using WelmeBex.Utilities.FileManagement;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// The running application, which holds the application kinds' singletons.
	/// </summary>
	public class Application
	{
		public static Application Singleton { get; } = new Application();

		public T GetSingleton<T>() where T : VehicleApp, new() => VehicleApp.GetSingleton<T>();

		/// <summary>
		/// Raised when the debug information e-mail is sent or given up.
		/// </summary>
		public event EventHandler<MFComposeResultEventArgs> DebugInfoSent;

		/// <summary>
		/// Opens an e-mail of the problem described, with the app's log files (the debug information and
		/// the message log) and the given files attached.
		/// </summary>
		public void SendEmailWithAttachedLogFiles(string problemDescription, string[] files)
		{
			var messageLog = Path.Combine(AppDirectories.Library, "Messages.log");
			var attached = VehicleConfiguration.GetGlobalLogFiles().Concat(File.Exists(messageLog) ? new[] { messageLog } : new string[0]).Concat(files ?? new string[0]);
			var mail = ShareLogsViaEmail.Compose("Debug Information", problemDescription, attached);
			mail.Finished += (sender, e) =>
			{
				mail.DismissViewController(true, null);
				DebugInfoSent?.Invoke(this, e);
			};
			Util.GetIndependentVisibleViewController().PresentViewController(mail, true, null);
		}
	}
}
