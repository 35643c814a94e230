using MonoTouch.Dialog;

namespace WelmeBex.Mobile.Applications.Graphing.Reports
{
	/// <summary>
	/// A tile of the reports grid: a row whose text may carry markup.
	/// </summary>
	public class HtmlStyledStringElement : StyledStringElement
	{
		public HtmlStyledStringElement(string caption) : base(caption) { }
	}
}
