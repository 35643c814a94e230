/*
 * Starts the iOS app by passing the launch arguments to UIApplication.Main.
 */
using System.Runtime.CompilerServices;
using WelmeBex.Shared;
using WelmeBex.Shared.InAppPurchasing;

using UIKit;

namespace OBDFusion
{
	public class Application
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void Main(string[] args)
		{
			UIApplication.Main(args);
		}
	}
}
