using CoreGraphics;

using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications;
using UIKit;

namespace WelmeBex.Mobile.Applications
{
  /// <summary>
  /// Use this MDC element to display a color and allow it to be updated via a AdvancedColorPickerViewController
  /// </summary>
  public class ColorPickerElement : Element
  {
    /// <summary>
    /// The tap handler has no body, so tapping the color does nothing.
    /// </summary>
    void handleTap(UITapGestureRecognizer sender)
    {
    }
  }
}
