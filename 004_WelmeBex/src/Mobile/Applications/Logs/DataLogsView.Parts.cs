using System;
using MonoTouch.Dialog;
using UIKit;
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

		private RootElement[] roots;

		private partial class DataLogsDetailView
		{
			public DataLogsDetailView(CSVLogFile csvLogFile, string details)
			{
				CSVLogFile = csvLogFile;
				Details = details;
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

			private void GlobalFilesTapped(Action<object, EventArgs> done, string[] globalLogFiles)
			{
				throw new NotImplementedException();
			}
		}
	}
}
