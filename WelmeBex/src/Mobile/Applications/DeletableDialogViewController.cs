using Foundation;
using MonoTouch.Dialog;
using UIKit;

namespace WelmeBex.Mobile.Applications
{
	/// <summary>
	/// A dialog whose rows can be deleted when they are IDeletable.
	/// </summary>
	public class DeletableDialogViewController : BaseDialogViewController
	{
		public override Source CreateSizingSource(bool unevenRows) => new DeletableSource(this);

		/// <summary>
		/// Deletes a row that can be deleted; when that succeeds the row leaves its section.
		/// </summary>
		internal static void Delete(Element element)
		{
			if (element is IDeletable deletable && deletable.CanDelete && deletable.Delete()) (element.Parent as Section)?.Remove(element);
		}

		private class DeletableSource : Source
		{
			public DeletableSource(DialogViewController container) : base(container) { }

			public override bool CanEditRow(UITableView tableView, NSIndexPath indexPath) => Root[indexPath.Section][indexPath.Row] is IDeletable deletable && deletable.CanDelete;

			public override void CommitEditingStyle(UITableView tableView, UITableViewCellEditingStyle editingStyle, NSIndexPath indexPath)
			{
				if (editingStyle == UITableViewCellEditingStyle.Delete) Delete(Root[indexPath.Section][indexPath.Row]);
			}
		}
	}
}
