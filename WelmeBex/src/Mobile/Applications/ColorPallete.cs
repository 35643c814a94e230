/*
 * Supplies named UIColor values. Some return UIKit's built-in colors; the rest are built from
 * 0–255 RGB components scaled to UIColor's 0–1 range and are constructed anew on each read.
 */
using UIKit;

using WelmeBex.Mobile.Applications.Shared;

namespace WelmeBex.Mobile.Applications
{
    public static class ColorPallete
	{
		public static UIColor Orange
		{
			get { return UIColor.Orange; }
		}

		public static UIColor White
		{
			get { return UIColor.White; }
		}

		public static UIColor Red
		{
			get { return UIColor.Red; }
		}

		public static UIColor OrangeRed
		{
			// Each component is divided by 255. For example, green 69/255 ≈ 0.27, giving full red
			// with a little green and no blue.
			get { return new UIColor (red: (255.0f/255.0f), green: (69.0f/255.0f), blue: (0.0f/255.0f), alpha: 1.0f); }
		}

		public static UIColor Yellow
		{
			get { return UIColor.Yellow; }
		}

		public static UIColor YellowGreen
		{
			// 154/255 ≈ 0.60 red, 205/255 ≈ 0.80 green and 50/255 ≈ 0.20 blue.
			get { return new UIColor (red: (154.0f/255.0f), green: (205.0f/255.0f), blue: (50.0f/255.0f), alpha: 1.0f); }
		}

		public static UIColor Green
		{
			get { return UIColor.Green; }
		}

		public static UIColor Blue
		{
			get { return UIColor.Blue; }
		}

		public static UIColor Navy
		{
			// Only blue is set, at 128/255 ≈ 0.50, giving a half-intensity blue.
			get { return new UIColor (red: (0.0f/255.0f), green: (0.0f/255.0f), blue: (128.0f/255.0f), alpha: 1.0f); }
		}

		public static UIColor Gray
		{
			get { return UIColor.Gray; }
		}

		public static UIColor Black
		{
			get { return UIColor.Black; }
		}

		public static UIColor WhiteSmoke
		{
		    get { return new UIColor (red: (245.0f/255.0f), green: (245.0f/255.0f), blue: (245.0f/255.0f), alpha: 1.0f); }
		}

		public static UIColor Silver
		{
			get { return new UIColor (red: (192.0f/255.0f), green: (192.0f/255.0f), blue: (192.0f/255.0f), alpha: 1.0f); }
		}

		public static UIColor RoyalBlue
		{
			get { return new UIColor (red: (65.0f/255.0f), green: (105.0f/255.0f), blue: (225.0f/255.0f), alpha: 1.0f); }
		}

		public static UIColor Tomato
		{
			get { return new UIColor (red: (255.0f/255.0f), green: (99.0f/255.0f), blue: (71.0f/255.0f), alpha: 1.0f); }
		}

		public static UIColor Transparent
		{
		    // Alpha 0 makes it fully transparent, so the white level of 1 has no visible effect.
		    get { return UIColor.FromWhiteAlpha (1.0f, 0.0f); }
		}
	}
}
