/*
 * Holds the app's theme as static colour and style fields, grouped in nested classes by screen
 * area. Initialize fills the main page, navigation bar and brand colour fields. Dark.Apply copies
 * the brand colour onto the tab bar appearance proxy, so it needs Initialize to have run first, or
 * the tint it sets is null.
 */
using UIKit;
using Google.Analytics;
using CoreGraphics;

namespace WelmeBex.Mobile.Applications
{
	public static class ThemeManager
	{
		public static UIColor OBDFusionBlue;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Initialize ()
		{
			// The channels are given as hex bytes, while the main page colours below use decimal
			// bytes.
			OBDFusionBlue = UIColor.FromRGB (0x22, 0xAB, 0xDB);
			// This mirrors the colour into General, so readers of either field get the same value
			// after Initialize.
			General.OBDFusionBlue = OBDFusionBlue;

			MainPage.BackgroundColor = UIColor.FromRGB (236, 240, 241);
			MainPage.BackgroundColor2 = UIColor.FromRGB (0x40, 0x49, 0x6A);
			MainPage.GridLineColor = UIColor.FromRGB (208, 216, 218);
			MainPage.BarTextColor = UIColor.FromRGB (0x87, 0x99, 0x9c);
			MainPage.TextColor = UIColor.FromRGB (30, 36, 38);

			NavigationBar.Style = UIBarStyle.Default;
			MainPage.StatusBarStyle = UIStatusBarStyle.LightContent;
		}

		public static class MainPage
		{
			public static UIColor BackgroundColor;

			public static UIColor BackgroundColor2;

			public static UIColor GridLineColor;

			public static UIColor BarTextColor;

			public static UIColor TextColor;

            public static UIStatusBarStyle StatusBarStyle;
		}

		public static class NavigationBar
		{
			public static UIBarStyle Style;
		}

		public static class General
		{
			public static UIColor RedCellText;

            public static UIColor OBDFusionBlue;
		}

		public static class Dark
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public static void Apply ()
			{
				SetTabBarTintColor ();
			}

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public static void SetTabBarTintColor ()
			{
				// The appearance proxy applies the tint to tab bars as they appear, not to ones
				// already on screen.
				UITabBar.Appearance.TintColor = OBDFusionBlue;
			}
		}

		/// <summary>
		/// The static constructor runs before the first use of any static member, including
		/// Initialize, so it copies OBDFusionBlue as it stands at that moment; Initialize copies
		/// it again once it is set.
		/// </summary>
		static ThemeManager ()
		{
			General.OBDFusionBlue = OBDFusionBlue;
            // This colour is set in the static constructor, so it is available even if Initialize
            // never runs.
            General.RedCellText = UIColor.Red;
		}

		public static class Graphing
		{
            public static UIColor BackgroundColor;

				public static UIColor PlotAreaBackgroundColor;

				public static UIColor PlotBorderColor;

				public static UIColor GridLineColor;

				public static UIColor LegendTextColor;

				public static UIColor AxisTextColor;

				public static UIColor AxisLineColor;
		}
	}
}
