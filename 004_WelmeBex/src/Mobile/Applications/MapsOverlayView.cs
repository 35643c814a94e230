using CoreGraphics;
using Foundation;
using WelmeBex.Mobile.Applications.Constants;
using WelmeBex.Mobile.Applications.Destinations;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Dropbox;
using WelmeBex.Utilities.Extensions;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Logging.Graphs.Plotter.Data.Reader;
using System.Drawing;
using UIKit;
using RectangleF = CoreGraphics.CGRect;
using FrameView = CoreGraphics.CGRect;
using ScreenView = UIKit.UIView;
using UIBarButtonItem = UIKit.UIBarButtonItem;
using CLLocation = CoreLocation.CLLocation;
using CGPath = CoreGraphics.CGPath;


namespace WelmeBex.Mobile.Applications
{
	using WelmeBex.Utilities.Logging.Graphs.Plotter.Data.Types;
	using WelmeBex.Utilities.Logging.Graphs.Plotter.Data;
	using WelmeBex.Gestures.UIKit.Gestures;
	using OxyPlot.Xamarin.iOS;
	using OxyPlot.Series;
	using UIKit;
	using OxyPlot;
	using OxyPlot.Axes;
	using WelmeBex.Mobile.Utilities;
	using WelmeBex.QuartzGauges;

	public partial class MapsOverlayView : UIViewController, IShowContentsButton
	{
		/// <summary>
		/// Radio row tied to one CSV log file; rows can be deleted.
		/// </summary>
		private class CSVLogFileRadioElement : StyledRadioElement, IDeletable
		{
			public CSVLogFile CSVLogFile { get; private set; }
		}
	}
}
