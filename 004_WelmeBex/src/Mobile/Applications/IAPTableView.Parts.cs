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
			InvokeOnMainThread(() => (TableView.Source as InAppPurchaseTableSource)?.SetRestoreEnabled(TableView, !InAppPurchaseManager.IsBusy));
		}

		void showMsg(string title, string message, object a, object b, object c, object d)
		{
			InvokeOnMainThread(() => new UIAlertView(title, message, null, "OK").Show());
		}

		partial class InAppPurchaseTableSource
		{
			enum Sections { Products, Restore }

			/// <summary>
			/// The restore row's place; the store screen restores from the subscription screen, so this table lists
			/// the products alone.
			/// </summary>
			NSIndexPath[] GetNSIndexPathOfRestoreButton() => new[] { NSIndexPath.FromRowSection(0, (int)Sections.Restore) };

			public override nint NumberOfSections(UITableView tableView) => 1;

			public override nint RowsInSection(UITableView tableview, nint section) => productCategoryViewModel.Items.Count;

			/// <summary>
			/// A product's title with its price, or its state once purchased.
			/// </summary>
			public override UITableViewCell GetCell(UITableView tableView, NSIndexPath indexPath)
			{
				var product = productCategoryViewModel.Items[indexPath.Row];
				var cell = new UITableViewCell(UITableViewCellStyle.Value1, CellKey);
				cell.TextLabel.Text = product.Title;
				cell.DetailTextLabel.Text = product.State == IAPProductState.Purchased ? NSBundle.MainBundle.LocalizedString("Purchased", "") : product.LocalizedPriceResourceKey;
				return cell;
			}
		}
	}
}
