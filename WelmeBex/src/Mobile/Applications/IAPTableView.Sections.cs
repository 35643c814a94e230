/*
 * Shows the in-app purchase table as two sections: products from the category view model, then the
 * restore row. determineIfRestoreEnabled passes the store's busy state to the table source on the
 * main thread. GetCell applies the source's enableRestore flag each time it builds the restore
 * row.
 */
using Foundation;
using UIKit;
using WelmeBex.Shared.InAppPurchasing;

namespace WelmeBex.Mobile.Applications
{
	public partial class IAPTableView
	{
		/// <summary>
		/// Restore may run while the store is not busy with a request or a payment.
		/// </summary>
		void determineIfRestoreEnabled()
		{
			// If the table's source is not an InAppPurchaseTableSource, the cast gives null and
			// nothing is updated.
			InvokeOnMainThread(() => (TableView.Source as InAppPurchaseTableSource)?.SetRestoreEnabled(TableView, !InAppPurchaseManager.IsBusy));
		}

		void showMsg(string title, string message, object a, object b, object c, object d)
		{
			InvokeOnMainThread(() => new UIAlertView(title, message, null, "OK").Show());
		}

		partial class InAppPurchaseTableSource
		{
			/// <summary>
			/// Each value is a section index, Products 0 and Restore 1, which is why
			/// NumberOfSections returns 2.
			/// </summary>
			enum Sections { Products, Restore }

			NSIndexPath[] GetNSIndexPathOfRestoreButton() => new[] { NSIndexPath.FromRowSection(0, (int)Sections.Restore) };

			public override nint NumberOfSections(UITableView tableView) => 2;

			public override nint RowsInSection(UITableView tableview, nint section) => section == (int)Sections.Restore ? RestoreButtonSectionNumberOfRows : productCategoryViewModel.Items.Count;

			public override string TitleForHeader(UITableView tableView, nint section) => section == (int)Sections.Restore ? RestoreButtonTitleForHeader : null;

			/// <summary>
			/// A product's row with its price and download, or the restore row.
			/// </summary>
			public override UITableViewCell GetCell(UITableView tableView, NSIndexPath indexPath)
			{
				if (indexPath.Section == (int)Sections.Restore)
				{
					var restoreRow = IAPRestorePurchasesRow.Create();
					restoreRow.SetIsEnabled(enableRestore);
					return restoreRow;
				}
				var cell = IAPProductRow.Create();
				cell.InitializeCell(productCategoryViewModel.Items[indexPath.Row], InAppPurchaseManager);
				return cell;
			}
		}
	}
}
