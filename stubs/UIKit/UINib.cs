// Stand-in for UIKit's UINib: a named interface file of the bundle; nothing is loaded from it.
using Foundation;

namespace UIKit
{
	public class UINib : NSObject
	{
		public static UINib FromName(string name, NSBundle bundle) => new UINib { Name = name };
		public string Name { get; private set; }
	}
}
