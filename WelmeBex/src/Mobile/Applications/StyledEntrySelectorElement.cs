/*
 * An entry element whose select-button method and handler have no effect, and whose Dispose
 * override only defers to the base.
 */
using System;
using Foundation;
using UIKit;

using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications;

namespace WelmeBex.Mobile.Applications
{
  public class StyledEntrySelectorElement: EntryElement
  {
    public void SetSelectButtonState(bool enabled)
    {
    }

    void SelectButton_TouchUpInside(object sender, EventArgs e)
    {
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }
  }
}
