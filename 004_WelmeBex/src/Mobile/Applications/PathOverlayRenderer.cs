using System;
using System.Collections.Generic;

using UIKit;
using Foundation;
using CoreGraphics;

using MapKit;

namespace WelmeBex.Mobile.Applications
{
  /// <summary>
  /// Map overlay renderer for a driven route; both drawing methods have no body.
  /// </summary>
  public class PathOverlayRenderer : MKOverlayRenderer
  {
    public override void DrawMapRect(MKMapRect mapRect, nfloat zoomScale, CGContext context)
    {
    }

    /// <summary>
    /// Each tuple pairs a point in the context with the color used to draw it.
    /// </summary>
    protected void DrawPointsOnMap(CGContext context,  List<Tuple<CGPoint, UIColor>> plotValues)
    {
    }
  }
}
