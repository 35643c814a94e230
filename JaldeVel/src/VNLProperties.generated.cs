using System.Runtime.CompilerServices;

using Foundation;
using ObjCRuntime;

namespace JaldeVel
{
	// @interface VNLProperties : NSObject
	[Register ("VNLProperties", true)]
	public sealed class VNLProperties : NSObject
	{
	}
}
