using System;
using System.Linq;
using MonoTouch.Dialog;
using UIKit;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Mobile.Applications.Logs
{
	public partial class DataLogsView
	{
		/// <summary>
		/// Raised whenever the data logs come on the screen, so the menu can highlight its entry.
		/// </summary>
		public static event EventHandler DataLogsViewActivated;

		private static VehicleManagementBase instance => VehicleManagementBase.Current;

		/// <summary>
		/// The Data Logs loaded last, the one on the screen: a finished log joins its list, and a log
		/// deleted on the Maps page leaves it.
		/// </summary>
		private static DataLogsView loaded;

		private RootElement[] roots;

		private Section recordedLogs;

		static DataLogsView()
		{
			CSVLogRecorder.LogCreated += file => loaded?.recordedLogs.Add(new DataLogElement(file));
		}

		internal static void LogDeleted(CSVLogFile file) => loaded?.recordedLogs.Elements.OfType<DataLogElement>().FirstOrDefault(e => e.CSVLogFile.FilePath == file.FilePath)?.Delete();

		private partial class DataLogsDetailView
		{
			public DataLogsDetailView(CSVLogFile csvLogFile, string details)
			{
				CSVLogFile = csvLogFile;
				Details = details;
				NavigationItem.RightBarButtonItem = new UIBarButtonItem(UIBarButtonSystemItem.Trash, (sender, e) => DeleteFiles());
			}

			public CSVLogFile CSVLogFile { get; private set; }

			public string Details { get; private set; }

			public Action DeleteFiles { get; set; }

			private StyledButtonStringElement ShareButton { get; set; }

			/// <summary>
			/// The return button sits at the left of the bar, where the back button would be.
			/// </summary>
			private void PositionReturnButton()
			{
				NavigationItem.HidesBackButton = true;
			}

			/// <summary>
			/// An e-mail with the global log files attached.
			/// </summary>
			private void GlobalFilesTapped(Action<object, EventArgs> done, string[] globalLogFiles)
			{
				var mail = ShareLogsViaEmail.Compose(Strings.DirectoryView_EmailGlobalLogFilesText, Details, globalLogFiles);
				mail.Finished += (sender, e) => { mail.DismissViewController(true, null); done(sender, e); };
				PresentViewController(mail, true, null);
			}
		}
	}
}
