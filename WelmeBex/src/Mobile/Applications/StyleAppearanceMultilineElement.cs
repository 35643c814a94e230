/*
 * A styled multiline element with a write-only MinHeight whose setter keeps nothing.
 */
using System;

using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications;

namespace WelmeBex.Mobile.Applications
{
  public class StyleAppearanceMultilineElement: StyledMultilineElement
  {
    public nfloat MinHeight
    {
      set
      {
      }
    }
  }
}
