using System;
using System.Collections.Generic;
using System.Linq;

using UIKit;
using Foundation;
using CoreGraphics;

using MapKit;
using WelmeBex.Mobile.Applications.Maps;
using WelmeBex.Utilities.Logging;

namespace WelmeBex.Mobile.Applications
{
  /// <summary>
  /// Map overlay renderer for a driven route: a dot at each position, coloured by the first
  /// logged item.
  /// </summary>
  public class PathOverlayRenderer : MKOverlayRenderer
  {
    public PathOverlayRenderer(PathOverlay overlay) : base(overlay)
    {
    }

    /// <summary>
    /// The points drawn last, each with its colour.
    /// </summary>
    public List<Tuple<CGPoint, UIColor>> PlotValues { get; private set; } = new List<Tuple<CGPoint, UIColor>>();

    public override void DrawMapRect(MKMapRect mapRect, nfloat zoomScale, CGContext context)
    {
      DrawPointsOnMap(context, Plot(((PathOverlay)Overlay).Readings, mapRect));
    }

    /// <summary>
    /// The positions inside the map rectangle, coloured from 0 to the first item's maximum (the
    /// log's largest value for an item not known).
    /// </summary>
    protected List<Tuple<CGPoint, UIColor>> Plot(AccelerometerReadings readings, MKMapRect mapRect)
    {
      var item = LoggableItems.LoggableItems.FromName(readings.Columns.FirstOrDefault()?.Split(new[] { " (" }, StringSplitOptions.None)[0]);
      var maximum = item?.MaximumValue ?? readings.Max(i => i.Values.FirstOrDefault() ?? 0);
      return PathOverlay.Positions(readings).Where(p => mapRect.Contains(p.Item2))
        .Select(p => Tuple.Create(PointForMapPoint(p.Item2), ColorFor(p.Item1.Values.FirstOrDefault() ?? 0, maximum))).ToList();
    }

    /// <summary>
    /// A value's colour on the colour map from 0 to the maximum; values beyond take the end colours.
    /// </summary>
    internal static UIColor ColorFor(double value, double maximum)
    {
      var last = ColorMap.Colors.Length - 1;
      return ColorMap.Colors[maximum > 0 ? (int)Math.Round(Math.Clamp(value / maximum, 0, 1) * last) : 0];
    }

    /// <summary>
    /// Each tuple pairs a point in the context with the color used to draw it.
    /// </summary>
    protected void DrawPointsOnMap(CGContext context,  List<Tuple<CGPoint, UIColor>> plotValues)
    {
      PlotValues = plotValues;
      foreach (var plotValue in plotValues)
      {
        context.SetFillColor(plotValue.Item2.CGColor);
        context.FillEllipseInRect(new CGRect(plotValue.Item1.X - 4, plotValue.Item1.Y - 4, 8, 8));
      }
    }
  }
}
