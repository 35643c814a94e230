// Stand-in for CoreAnimation's layers: values are kept, nothing is drawn.
using System;
using CoreGraphics;
using Foundation;

namespace CoreAnimation
{
	/// <summary>
	/// Keeps no sublayer, unlike CoreAnimation, which adds it to Sublayers.
	/// </summary>
	public class CALayer : NSObject
	{
		public nfloat CornerRadius { get; set; }
		public nfloat BorderWidth { get; set; }
		public CGColor BorderColor { get; set; }
		public CGColor BackgroundColor { get; set; }
		public CGColor ShadowColor { get; set; }
		public float ShadowOpacity { get; set; }
		public nfloat ShadowRadius { get; set; }
		public CGSize ShadowOffset { get; set; }
		public bool MasksToBounds { get; set; }
		public CGRect Frame { get; set; }
		public void AddSublayer(CALayer layer) { }
	}
}
