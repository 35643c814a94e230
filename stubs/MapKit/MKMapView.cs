// Stand-in for MapKit's map view, overlays and their renderers: positions become map points (Mercator, as MapKit's), and a map that shows an overlay asks its renderer to draw it once; a map shows its map type, and drawing draws nothing.
using System;
using System.Collections.Generic;
using CoreGraphics;
using CoreLocation;
using Foundation;
using UIKit;

namespace MapKit
{
	public struct MKMapPoint
	{
		public double X, Y;
		public MKMapPoint(double x, double y) { X = x; Y = y; }

		/// <summary>The world is 2^28 map points wide, as in MapKit.</summary>
		public static MKMapPoint FromCoordinate(CLLocationCoordinate2D coordinate)
		{
			const double world = 268435456;
			var latitude = coordinate.Latitude * Math.PI / 180;
			return new MKMapPoint((coordinate.Longitude + 180) / 360 * world, (1 - Math.Log(Math.Tan(latitude) + 1 / Math.Cos(latitude)) / Math.PI) / 2 * world);
		}
	}

	public struct MKMapRect
	{
		public MKMapPoint Origin;
		public double Width, Height;
		public MKMapRect(double x, double y, double width, double height) { Origin = new MKMapPoint(x, y); Width = width; Height = height; }
		public bool Contains(MKMapPoint point) => point.X >= Origin.X && point.X <= Origin.X + Width && point.Y >= Origin.Y && point.Y <= Origin.Y + Height;
	}

	public interface IMKOverlay
	{
		MKMapRect BoundingMapRect { get; }
	}

	public class MKOverlayRenderer : NSObject
	{
		public MKOverlayRenderer(IMKOverlay overlay) { Overlay = overlay; }
		public IMKOverlay Overlay { get; }
		public virtual void DrawMapRect(MKMapRect mapRect, nfloat zoomScale, CGContext context) { }

		/// <summary>Drawing coordinates are map points from the overlay's corner.</summary>
		public CGPoint PointForMapPoint(MKMapPoint mapPoint) => new CGPoint(mapPoint.X - Overlay.BoundingMapRect.Origin.X, mapPoint.Y - Overlay.BoundingMapRect.Origin.Y);
	}

	public class MKMapView : UIView
	{
		readonly List<IMKOverlay> overlays = new List<IMKOverlay>();
		public Func<MKMapView, IMKOverlay, MKOverlayRenderer> OverlayRenderer { get; set; }
		public MKMapType MapType { get; set; }
		internal override void Render(Screen s) { s.Line("Map: " + MapType); base.Render(s); }
		public IMKOverlay[] Overlays => overlays.ToArray();

		public void AddOverlay(IMKOverlay overlay)
		{
			overlays.Add(overlay);
			OverlayRenderer?.Invoke(this, overlay)?.DrawMapRect(overlay.BoundingMapRect, 1, new CGContext());
		}

		public void RemoveOverlays(IMKOverlay[] overlaysToRemove) { foreach (var o in overlaysToRemove) overlays.Remove(o); }
	}
}
