// Stand-in for CoreLocation: the device's position, replayed as a simulator does from a route file named by the SIMULATED_LOCATION_ROUTE environment variable (a "latitude,longitude" line a second, staying at the last); no position without one.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Foundation;

namespace CoreLocation
{
	public struct CLLocationCoordinate2D
	{
		public double Latitude, Longitude;
		public CLLocationCoordinate2D(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
	}

	public class CLLocation : NSObject
	{
		public CLLocation(double latitude, double longitude) { Coordinate = new CLLocationCoordinate2D(latitude, longitude); }
		public CLLocationCoordinate2D Coordinate { get; }
	}

	public class CLLocationManager : NSObject
	{
		CLLocation[] route = new CLLocation[0];
		DateTime started;

		public void StartUpdatingLocation()
		{
			var file = Environment.GetEnvironmentVariable("SIMULATED_LOCATION_ROUTE");
			route = string.IsNullOrEmpty(file) ? new CLLocation[0] : File.ReadAllLines(file).Where(l => l.Contains(','))
				.Select(l => l.Split(',')).Select(p => new CLLocation(double.Parse(p[0], CultureInfo.InvariantCulture), double.Parse(p[1], CultureInfo.InvariantCulture))).ToArray();
			started = DateTime.UtcNow;
		}

		public void StopUpdatingLocation() => route = new CLLocation[0];

		/// <summary>The latest position while updating, or null.</summary>
		public CLLocation Location => route.Length == 0 ? null : route[Math.Min(route.Length - 1, (int)(DateTime.UtcNow - started).TotalSeconds)];
	}
}
