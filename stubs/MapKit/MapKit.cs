// Stand-in for MapKit: map types and rectangles; a map draws nothing.
namespace MapKit
{
	public enum MKMapType : ulong { Standard, Satellite, Hybrid }
}
