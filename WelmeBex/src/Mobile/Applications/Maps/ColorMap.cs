using System;
using UIKit;

namespace WelmeBex.Mobile.Applications.Maps
{
	/// <summary>
	/// Class of static RGB colors
	/// </summary>
	internal static class ColorMap
	{
		/// <summary>
		/// Colors for map plotting.
		/// </summary>
		internal static readonly UIColor[] Colors;

		/// <summary>
		/// Fills Colors once, before ColorMap is first used: 64 steps from dark blue through cyan,
		/// green and yellow to dark red (the jet scale).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static ColorMap()
		{
			Colors = new UIColor[64];
			for (var i = 0; i < Colors.Length; i++)
			{
				var x = 4.0 * i / (Colors.Length - 1);
				Colors[i] = UIColor.FromRGB(Math.Clamp(1.5 - Math.Abs(x - 3), 0, 1), Math.Clamp(1.5 - Math.Abs(x - 2), 0, 1), Math.Clamp(1.5 - Math.Abs(x - 1), 0, 1));
			}
		}
	}
}
