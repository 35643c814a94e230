using System;

using UIKit;
using Foundation;
using CoreGraphics;

using MapKit;
using WelmeBex.Mobile.Applications.Maps;
using WelmeBex.Utilities.Logging;

namespace WelmeBex.Mobile.Applications
{
  /// <summary>
  /// Renderer of a log file's path: it reads the file each time it draws.
  /// </summary>
  public class PathOverlayRendererFile : PathOverlayRenderer
  {
    private readonly CSVLogFile file;

    public PathOverlayRendererFile(PathOverlay overlay, CSVLogFile file) : base(overlay)
    {
      this.file = file;
    }

    public override void DrawMapRect(MKMapRect mapRect, nfloat zoomScale, CGContext context)
    {
      DrawPointsOnMap(context, Plot(file.LoggedInstances(), mapRect));
    }
  }
}
