/*
 * Groups the log screens into one tab bar: messages, files, trips and graphing, in that order.
 * Each child is created once in the constructor and set as a tab when the view loads, and the
 * contents button sits at the left of the navigation item.
 */
using CoreLocation;
using MapKit;
using WelmeBex.Mobile.Applications.Components;
using WelmeBex.Resources.General;
using UIKit;
using Foundation;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.Mobile.Applications.Logs;

namespace WelmeBex.Mobile.Applications.Controllers
{
	public class LogsViewController : UITabBarController, IShowContentsButton
	{
		private UIViewController messageLogView;
		private UIViewController dataLogsView;
		private UIViewController tripMeterView;
		private UIViewController graphingView;

		public LogsViewController()
		{
			Title = Strings.MainView_Logs;
			messageLogView = new MessageLogView { Title = "Messages" };
			dataLogsView = new DataLogsView { Title = "Files" };
			tripMeterView = new TripMeterView { Title = "Trips" };
			// Unlike the other three, the graph view gets no title here.
			graphingView = new GraphView();
		}

		public override void ViewDidLoad()
		{
			base.ViewDidLoad();
			ViewControllers = new[] { messageLogView, dataLogsView, tripMeterView, graphingView };
		}

		public void AddContentsButton(UIBarButtonItem button)
		{
			NavigationItem.LeftBarButtonItem = button;
		}

		public void RemoveContentsButton()
		{
			NavigationItem.LeftBarButtonItem = null;
		}
	}
}
