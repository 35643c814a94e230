using System;

using UIKit;
using Foundation;
using CoreGraphics;

using MapKit;

namespace WelmeBex.Mobile.Applications
{
  /// <summary>
  /// Renderer subclass whose drawing override has no body.
  /// </summary>
  public class PathOverlayRendererFile : PathOverlayRenderer
  {
    public override void DrawMapRect(MKMapRect mapRect, nfloat zoomScale, CGContext context)
    {
    }
  }
}
