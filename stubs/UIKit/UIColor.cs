// Stand-in for UIKit's colours, fonts and images: values are kept, nothing is drawn; an image keeps the name it was loaded with.
using System;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public class UIColor : NSObject
	{
		public UIColor(nfloat red, nfloat green, nfloat blue, nfloat alpha) { R = red; G = green; B = blue; A = alpha; }
		public nfloat R { get; }
		public nfloat G { get; }
		public nfloat B { get; }
		public nfloat A { get; }
		public static UIColor FromRGB(int red, int green, int blue) => new UIColor(red / 255f, green / 255f, blue / 255f, 1);
		public static UIColor FromRGB(nfloat red, nfloat green, nfloat blue) => new UIColor(red, green, blue, 1);
		public static UIColor FromRGBA(int red, int green, int blue, int alpha) => new UIColor(red / 255f, green / 255f, blue / 255f, alpha / 255f);
		public static UIColor FromRGBA(nfloat red, nfloat green, nfloat blue, nfloat alpha) => new UIColor(red, green, blue, alpha);
		public static UIColor FromWhiteAlpha(nfloat white, nfloat alpha) => new UIColor(white, white, white, alpha);
		/// <summary>
		/// Gives a clear colour and drops the image, unlike UIKit, which tiles the image as the
		/// colour.
		/// </summary>
		public static UIColor FromPatternImage(UIImage image) => Clear;
		public UIColor ColorWithAlpha(nfloat alpha) => new UIColor(R, G, B, alpha);
		public void GetRGBA(out nfloat red, out nfloat green, out nfloat blue, out nfloat alpha) { red = R; green = G; blue = B; alpha = A; }
		public CGColor CGColor => new CGColor(this);
		public static UIColor Black => new UIColor(0, 0, 0, 1);
		public static UIColor White => new UIColor(1, 1, 1, 1);
		public static UIColor Clear => new UIColor(0, 0, 0, 0);
		public static UIColor Red => new UIColor(1, 0, 0, 1);
		public static UIColor Green => new UIColor(0, 1, 0, 1);
		public static UIColor Blue => new UIColor(0, 0, 1, 1);
		public static UIColor Yellow => new UIColor(1, 1, 0, 1);
		public static UIColor Orange => new UIColor(1, 0.5f, 0, 1);
		public static UIColor Gray => new UIColor(0.5f, 0.5f, 0.5f, 1);
		public static UIColor LightGray => new UIColor(2 / 3f, 2 / 3f, 2 / 3f, 1);
		public static UIColor DarkGray => new UIColor(1 / 3f, 1 / 3f, 1 / 3f, 1);
		public static UIColor GroupTableViewBackgroundColor => new UIColor(0.94f, 0.94f, 0.96f, 1);
		public override string ToString() => $"#{(int)((double)R * 255):X2}{(int)((double)G * 255):X2}{(int)((double)B * 255):X2}";
	}

	public class UIFont : NSObject
	{
		public string Name { get; private set; }
		public nfloat PointSize { get; private set; }
		public static UIFont SystemFontOfSize(nfloat size) => new UIFont { Name = "System", PointSize = size };
		public static UIFont BoldSystemFontOfSize(nfloat size) => new UIFont { Name = "System-Bold", PointSize = size };
		public static UIFont FromName(string name, nfloat size) => new UIFont { Name = name, PointSize = size };
		public UIFont WithSize(nfloat size) => new UIFont { Name = Name, PointSize = size };
	}

	public class UIImage : NSObject
	{
		public UIImage(string name) { Name = name; }
		public string Name { get; }
		public CGSize Size { get; set; }
		/// <summary>
		/// A file that does not exist still gives an image here, unlike UIKit, which gives null.
		/// </summary>
		public static UIImage FromFile(string filename) => filename == null ? null : new UIImage(filename);
		public static UIImage FromBundle(string name) => name == null ? null : new UIImage(name);
		public UIImage Scale(CGSize size) => new UIImage(Name) { Size = size };
		/// <summary>
		/// Returns this same image and ignores the mode, unlike UIKit, which returns a new image
		/// with that rendering mode.
		/// </summary>
		public UIImage ImageWithRenderingMode(UIImageRenderingMode mode) => this;
		public static UIImage GetImageFromCurrentImageContext() => new UIImage("drawing");
		public override string ToString() => Name;
	}

	public enum UIImageRenderingMode { Automatic, AlwaysOriginal, AlwaysTemplate }

	public static class UIGraphics
	{
		public static void BeginImageContext(CGSize size) { }
		public static void BeginImageContextWithOptions(CGSize size, bool opaque, nfloat scale) { }
		public static CGContext GetCurrentContext() => new CGContext();
		public static UIImage GetImageFromCurrentImageContext() => new UIImage("drawing");
		public static void EndImageContext() { }
	}
}

namespace CoreGraphics
{
	public class CGColor
	{
		public CGColor(UIKit.UIColor color) { Color = color; }
		public UIKit.UIColor Color { get; }
	}

	/// <summary>A drawing context that draws nothing: a renderer is not rebuilt.</summary>
	public class CGContext : IDisposable
	{
		public void SetFillColor(CGColor color) { }
		public void SetStrokeColor(CGColor color) { }
		public void SetLineWidth(nfloat w) { }
		public void FillEllipseInRect(CGRect rect) { }
		public void FillRect(CGRect rect) { }
		public void MoveTo(nfloat x, nfloat y) { }
		public void AddLineToPoint(nfloat x, nfloat y) { }
		public void StrokePath() { }
		public void Dispose() { }
	}
}
