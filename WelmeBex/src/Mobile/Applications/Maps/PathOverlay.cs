using System;
using System.Collections.Generic;
using System.Linq;
using CoreLocation;
using Foundation;
using MapKit;
using WelmeBex.Utilities.Logging;

namespace WelmeBex.Mobile.Applications.Maps
{
	/// <summary>
	/// The overlay of a log's path: the map rectangle around its positions.
	/// </summary>
	public class PathOverlay : NSObject, IMKOverlay
	{
		public PathOverlay(AccelerometerReadings readings)
		{
			Readings = readings;
			var points = Positions(readings).Select(p => p.Item2).ToList();
			var x = points.Min(p => p.X);
			var y = points.Min(p => p.Y);
			BoundingMapRect = new MKMapRect(x, y, points.Max(p => p.X) - x, points.Max(p => p.Y) - y);
		}

		public AccelerometerReadings Readings { get; private set; }

		public MKMapRect BoundingMapRect { get; private set; }

		/// <summary>
		/// The readings that have a position, with their map points.
		/// </summary>
		internal static IEnumerable<Tuple<LoggedInstance, MKMapPoint>> Positions(AccelerometerReadings readings)
		{
			return readings.Where(i => i.Latitude != null && i.Longitude != null)
				.Select(i => Tuple.Create(i, MKMapPoint.FromCoordinate(new CLLocationCoordinate2D(i.Latitude.Value, i.Longitude.Value))));
		}
	}
}
