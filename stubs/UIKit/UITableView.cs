// Stand-in for UIKit's table views: a source's cells are listed on the screen and a tap selects the row; delete N deletes a row the source can edit.
using System;
using System.Collections.Generic;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public class UITableViewCell : UIView
	{
		public UITableViewCell() { }
		public UITableViewCell(IntPtr handle) : base(handle) { }
		public UITableViewCell(CGRect frame) : base(frame) { }
		public UITableViewCell(UITableViewCellStyle style, string reuseIdentifier) { Style = style; ReuseIdentifier = reuseIdentifier; }
		public UITableViewCellStyle Style { get; }
		public string ReuseIdentifier { get; }
		public UILabel TextLabel { get; } = new UILabel();
		public UILabel DetailTextLabel { get; } = new UILabel();
		public UIImageView ImageView { get; } = new UIImageView();
		public UIView ContentView { get; } = new UIView();
		public UIView AccessoryView { get; set; }
		public UIView BackgroundView { get; set; }
		public UIView SelectedBackgroundView { get; set; }
		public UITableViewCellAccessory Accessory { get; set; }
		public UITableViewCellSelectionStyle SelectionStyle { get; set; }
		public bool Editing { get; set; }
		public nint IndentationLevel { get; set; }
		public virtual void PrepareForReuse() { }
		/// <summary>The cell's text, then its detail unless hidden.</summary>
		internal string Caption => string.IsNullOrEmpty(DetailTextLabel.Text) || DetailTextLabel.Hidden ? TextLabel.Text : (TextLabel.Text == null ? "" : TextLabel.Text + ": ") + DetailTextLabel.Text;
		internal override void Render(Screen s)
		{
			s.Line(Caption);
			ContentView.Render(s);
			AccessoryView?.Render(s);
		}
	}

	public class UITableViewSource : NSObject
	{
		public virtual nint NumberOfSections(UITableView tableView) => 1;
		public virtual nint RowsInSection(UITableView tableview, nint section) => 0;
		public virtual UITableViewCell GetCell(UITableView tableView, NSIndexPath indexPath) => null;
		public virtual string TitleForHeader(UITableView tableView, nint section) => null;
		public virtual string TitleForFooter(UITableView tableView, nint section) => null;
		public virtual void RowSelected(UITableView tableView, NSIndexPath indexPath) { }
		public virtual nfloat GetHeightForRow(UITableView tableView, NSIndexPath indexPath) => 44;
		public virtual bool CanEditRow(UITableView tableView, NSIndexPath indexPath) => false;
		public virtual void CommitEditingStyle(UITableView tableView, UITableViewCellEditingStyle editingStyle, NSIndexPath indexPath) { }
		/// <summary>The swipe that deletes a row, where the row can be edited.</summary>
		internal Action Deletion(UITableView tableView, NSIndexPath indexPath) => indexPath != null && CanEditRow(tableView, indexPath) ? () => CommitEditingStyle(tableView, UITableViewCellEditingStyle.Delete, indexPath) : (Action)null;
	}

	public class UITableView : UIScrollView
	{
		public UITableView() { }
		public UITableView(CGRect frame) : base(frame) { }
		public UITableView(CGRect frame, UITableViewStyle style) : base(frame) { Style = style; }
		public UITableViewStyle Style { get; }
		public UITableViewSource Source { get; set; }
		public UIView TableHeaderView { get; set; }
		public UIView TableFooterView { get; set; }
		public UIView BackgroundView { get; set; }
		public UIColor SeparatorColor { get; set; }
		public UITableViewCellSeparatorStyle SeparatorStyle { get; set; }
		public nfloat RowHeight { get; set; } = 44;
		public nfloat EstimatedRowHeight { get; set; }
		public nfloat SectionHeaderHeight { get; set; }
		public nfloat SectionFooterHeight { get; set; }
		public bool AllowsSelection { get; set; } = true;
		public bool Editing { get; set; }
		public void SetEditing(bool editing, bool animated) => Editing = editing;
		/// <summary>
		/// Does nothing here; the screen asks the source again each time it renders.
		/// </summary>
		public virtual void ReloadData() { }
		public void ReloadRows(NSIndexPath[] atIndexPaths, UITableViewRowAnimation withRowAnimation) { }
		public void ReloadSections(NSIndexSet sections, UITableViewRowAnimation withRowAnimation) { }
		/// <summary>
		/// The source's row counts are not checked, unlike UIKit, which throws when they do not
		/// match the deletion.
		/// </summary>
		public void DeleteRows(NSIndexPath[] atIndexPaths, UITableViewRowAnimation withRowAnimation) { }
		public void InsertRows(NSIndexPath[] atIndexPaths, UITableViewRowAnimation withRowAnimation) { }
		public void BeginUpdates() { }
		public void EndUpdates() { }
		public void DeselectRow(NSIndexPath indexPath, bool animated) { }
		public void SelectRow(NSIndexPath indexPath, bool animated, UITableViewScrollPosition scrollPosition) { }
		public void ScrollToRow(NSIndexPath indexPath, UITableViewScrollPosition atScrollPosition, bool animated) { }
		/// <summary>
		/// Never gives a queued cell, so each GetCell builds a new one; UIKit returns a reused cell
		/// when one with that identifier is queued.
		/// </summary>
		public UITableViewCell DequeueReusableCell(string identifier) => null;
		public UITableViewCell CellAt(NSIndexPath indexPath) => Source?.GetCell(this, indexPath);
		/// <summary>
		/// Stays null after a row is tapped, unlike UIKit, which gives the selected row's path.
		/// </summary>
		public NSIndexPath IndexPathForSelectedRow => null;
		public void RegisterClassForCellReuse(Type cellType, string reuseIdentifier) { }
		public void RegisterNibForCellReuse(UINib nib, NSString reuseIdentifier) { }

		internal override void Render(Screen s)
		{
			if (Source == null) { base.Render(s); return; }
			var sections = (int)Source.NumberOfSections(this);
			for (int sec = 0; sec < sections; sec++)
			{
				s.Line(Source.TitleForHeader(this, sec));
				var rows = (int)Source.RowsInSection(this, sec);
				for (int row = 0; row < rows; row++)
				{
					var path = NSIndexPath.FromRowSection(row, sec);
					var cell = Source.GetCell(this, path);
					// A row whose cell is null is skipped, where UIKit raises an exception.
					if (cell == null) continue;
					s.Touch(cell.Caption ?? "row", AllowsSelection ? () => Source.RowSelected(this, path) : (Action)null, Source.Deletion(this, path));
					s.Nest(() => { cell.ContentView.Render(s); cell.AccessoryView?.Render(s); });
				}
				s.Line(Source.TitleForFooter(this, sec));
			}
		}
	}

	public class UITableViewController : UIViewController
	{
		UITableView tableView;
		public UITableViewController() { }
		public UITableViewController(UITableViewStyle style) { Style = style; }
		public UITableViewController(IntPtr handle) : base(handle) { }
		public UITableViewStyle Style { get; }
		public UITableView TableView
		{
			get => tableView ?? (tableView = new UITableView(UIScreen.MainScreen.Bounds, Style));
			set { tableView = value; }
		}
		public bool ClearsSelectionOnViewWillAppear { get; set; }
		public UIRefreshControl RefreshControl { get; set; }
		public override void LoadView() => View = TableView;
	}

	public class UIRefreshControl : UIControl
	{
		public bool Refreshing { get; private set; }
		public void BeginRefreshing() => Refreshing = true;
		public void EndRefreshing() => Refreshing = false;
	}
}

namespace Foundation
{
	public class NSIndexSet : NSObject
	{
		public NSIndexSet(nuint index) { Index = index; }
		public static NSIndexSet FromIndex(nint index) => new NSIndexSet((nuint)index);
		public nuint Index { get; }
	}
}
