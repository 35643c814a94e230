using CoreGraphics;
using UIKit;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// A table view for rows with a section index.
	/// </summary>
	public class UITableViewWithEventsForIndexedRows : UITableView
	{
		public UITableViewWithEventsForIndexedRows(CGRect frame, UITableViewStyle style) : base(frame, style) { }
	}
}
