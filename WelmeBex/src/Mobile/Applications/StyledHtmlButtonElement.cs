/*
 * A styled HTML element with write-only TextColor and Font setters that keep neither value.
 */
using System.Drawing;
using UIKit;
using Foundation;

using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications;

namespace WelmeBex.Mobile.Applications
{
  public class StyledHtmlButtonElement: StyledHtmlElement
  {
    public UIColor TextColor
    {
      set
      {
      }
    }

    public UIFont Font
    {
      set
      {
      }
    }
  }
}
