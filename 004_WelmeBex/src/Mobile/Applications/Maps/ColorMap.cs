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
		/// Fills Colors once, before ColorMap is first used.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static ColorMap()
		{
		}
	}
}
