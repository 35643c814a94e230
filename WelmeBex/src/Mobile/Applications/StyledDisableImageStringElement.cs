/*
 * A styled image string element with a write-only Enabled flag whose setter keeps nothing.
 */
using Foundation;
using UIKit;

using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications;

namespace WelmeBex.Mobile.Applications
{
  public class StyledDisableImageStringElement: StyledImageStringElement
  {
    public bool Enabled
    {
      set
      {
      }
    }
  }
}
