using MonoTouch.Dialog;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// A styled element that shows HTML text.
	/// </summary>
	public class StyledHtmlElement : StyledStringElement
	{
	}
}
