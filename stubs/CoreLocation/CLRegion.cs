// Stand-in for CoreLocation's region: its identifier.
using Foundation;

namespace CoreLocation
{
	public class CLRegion : NSObject
	{
		public string Identifier { get; protected set; }
	}
}
