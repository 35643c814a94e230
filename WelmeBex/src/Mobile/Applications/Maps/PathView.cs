using System;
using System.Globalization;
using System.Linq;
using Foundation;
using MapKit;
using UIKit;
using WelmeBex.Utilities.Logging;

namespace WelmeBex.Mobile.Applications.Maps
{
	/// <summary>
	/// A map with a log's path; the path's points and colours are listed as text, since the map
	/// draws nothing.
	/// </summary>
	public class PathView : UIView
	{
		private readonly MKMapView map = new MKMapView();
		private readonly UIView lines = new UIView();

		public PathView()
		{
			ShowDisplayMode();
			AddSubview(map);
			AddSubview(lines);
		}

		public MKMapType DisplayMode => map.MapType;

		/// <summary>
		/// The map shows in the display mode saved under MapPreferences.DisplayModeKey.
		/// </summary>
		public void ShowDisplayMode()
		{
			map.MapType = (MKMapType)(long)NSUserDefaults.StandardUserDefaults.IntForKey(MapPreferences.DisplayModeKey);
		}

		public void Show(AccelerometerReadings readings, Func<PathOverlay, PathOverlayRenderer> createRenderer)
		{
			map.RemoveOverlays(map.Overlays);
			foreach (var line in lines.Subviews) line.RemoveFromSuperview();
			if (!readings.HasPositions)
			{
				addLine("This log has no positions.");
				return;
			}
			var overlay = new PathOverlay(readings);
			var renderer = createRenderer(overlay);
			map.OverlayRenderer = (mapView, o) => renderer;
			map.AddOverlay(overlay);
			addLine(string.Format("Path of {0} points, coloured by {1}:", renderer.PlotValues.Count, readings.Columns.FirstOrDefault()));
			foreach (var point in renderer.PlotValues)
				addLine(string.Format(CultureInfo.InvariantCulture, "({0:0}, {1:0}) {2}", (double)point.Item1.X, (double)point.Item1.Y, point.Item2));
		}

		private void addLine(string text)
		{
			lines.AddSubview(new UILabel { Text = text });
		}
	}
}
