using CoreGraphics;
using UIKit;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// A button whose touch area is at least its frame.
	/// </summary>
	public class UIButton_WithHitArea : UIButton
	{
		public UIButton_WithHitArea(CGRect frame) : base(frame) { }
	}
}
