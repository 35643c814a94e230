/*
 * A Section with three constructors, passing no text, a header, or a header and footer straight to
 * the base and adding nothing else.
 */
using Foundation;
using UIKit;

using MonoTouch.Dialog;

namespace WelmeBex.Mobile.Applications
{
  public class VersionAwareSection: Section
  {
    public VersionAwareSection()
    {
    }

    public VersionAwareSection(string headerText)
      : base(headerText)
    {
    }

    public VersionAwareSection(string headerText, string footerText)
      : base(headerText, footerText)
    {
    }
  }
}
