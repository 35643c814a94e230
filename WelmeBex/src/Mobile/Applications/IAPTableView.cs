/*
 * Lists the in-app products of one category in a table, with a restore-purchases row, and keeps
 * the table in step with the shared purchase manager. The controller hands the category and its
 * navigation controller to the nested table source. Tapping a product pushes a detail screen, and
 * tapping the restore row asks the manager to restore when restore is enabled. Between
 * ViewWillAppear and ViewWillDisappear the screen listens to manager and receipt events. It calls
 * determineIfRestoreEnabled on each one, then reloads either the one affected product row or the
 * whole table on the main thread. Some events also raise alerts or vehicle configuration toasts.
 */
using System;
using System.Linq;
using Foundation;
using UIKit;
using MessageUI;
using StoreKit;
using WelmeBex.Utilities;
using WelmeBex.Mobile.Common;
using WelmeBex.Shared.InAppPurchasing;
using WelmeBex.Mobile.Common.InAppPurchasing;
using WelmeBex.Shared.Core;
using WelmeBex.Contexts;

namespace WelmeBex.Mobile.Applications
{
	public partial class IAPTableView : UITableViewController
	{
		/// <summary>
		/// The category whose Items back the product section. A product's index in Items is its row
		/// number, both for reloads and for taps.
		/// </summary>
		InAppProductCategoryViewModel productCategoryViewModel;
		/// <summary>
		/// The app's purchase manager, under the name that this screen's code gives it.
		/// </summary>
		static InAppPurchaseManager InAppPurchaseManager { get { return InAppPurchaseManager.Current; } }

		internal IAPTableView(InAppProductCategoryViewModel productCategoryViewModel)
		{
			this.productCategoryViewModel = productCategoryViewModel;
		}

		public override void ViewDidLoad()
		{
			// The source keeps the navigation controller so that row taps can push the detail
			// screen.
			TableView.Source = new InAppPurchaseTableSource(productCategoryViewModel, NavigationController);
		}

		public override void ViewWillAppear(bool animated)
		{
			base.ViewWillAppear(animated);

			// The manager comes from the static InAppPurchaseManager.Current, so each handler
			// added here keeps this controller reachable until the matching removal in
			// ViewWillDisappear runs.
			InAppPurchaseManager.WaitingOnContentDownload += HandleWaitingOnContentDownload;
			InAppPurchaseManager.ProductPurchasedOrRestored += HandleProductPurchasedOrRestored;
			InAppPurchaseManager.PurchaseDeferred += HandlePurchaseDeferred;
			InAppPurchaseManager.ProductContentDownloadUpdated += HandleContentDownloadUpdated;
			InAppPurchaseManager.PurchaseFailedOrUserCanceled += HandlePurchaseFailedOrUserCanceled;
			InAppPurchaseManager.RestoreFailed += HandleRestoreFailedOrUserCanceled;
			InAppPurchaseManager.RestoreUserCancelled += HandleRestoreFailedOrUserCanceled;
			InAppPurchaseManager.ProductContentDownloadRequiresRestoreOfAllProducts += HandleContentDownloadRequiresRestoreOfAllProducts;
			InAppPurchaseManager.UnableToDownloadContent += HandleUnableToDownloadContent;
			InAppPurchaseManager.UnableToSaveDownloadedContent += HandleUnableToSaveDownloadedContent;
			// This screen also listens for removed transactions and receipt verification. The
			// ViewWillDisappear list must remove the same handlers.
			InAppPurchaseManager.RemovedPaymentTransactions += HandleRemovedPaymentTransactions;
			InAppPurchaseReceiptHelper.Instance.ReceiptVerified += HandleReceiptVerified;
			// Runs after the subscriptions, so the restore row reflects the manager's state each
			// time the screen comes back.
			determineIfRestoreEnabled();

			// The shared navigation bar theme is reapplied on every appearance. This matches what
			// the detail screen sets in its setupUITheme, so popping back from it leaves the same
			// look.
			NavigationController.NavigationBar.BarTintColor = NavController.NavBarBarTintColor;
			NavigationController.NavigationBar.TintColor = NavController.NavBarTintColor;
			NavigationController.NavigationBar.Translucent = NavController.NavBarTranslucent;
			NavigationController.NavigationBar.TitleTextAttributes = NavController.NavBarTextAttributes;
		}

		public override void ViewDidAppear(bool animated)
		{
			base.ViewDidAppear(animated);

			// The vehicle configuration toast is shown only for Feature categories. It stays up
			// for 4000 ms, and statuses other than these three show nothing.
			if (productCategoryViewModel.CategoryContentType == InAppPurchaseModuleType.Feature)
			{
                // Read at appearance time, so the toast shows the last recorded configuration
                // result, not a fresh request.
                switch (MainApplicationActivity.VehicleConfigServiceStatus)
				{
					case LastConfigServiceResult.Failed:
						BTProgressHUD.ShowToast(NSBundle.MainBundle.LocalizedString("Failed to Download Vehicle Configuration", ""), false, 4000, Common.ProgressHudDisplayMode.Text, null);
						break;

					case LastConfigServiceResult.NotAttempSinceDuplicateCall:
						BTProgressHUD.ShowToast(NSBundle.MainBundle.LocalizedString("Already Updating Vehicle Configuration", ""), false, 4000, Common.ProgressHudDisplayMode.Text, null);
						break;

					case LastConfigServiceResult.Success:
						BTProgressHUD.ShowToast(NSBundle.MainBundle.LocalizedString("Vehicle Configuration Up To Date", ""), false, 4000, Common.ProgressHudDisplayMode.Text, null);
						break;
				}
			}
		}

		public override void ViewWillDisappear(bool animated)
		{
			base.ViewWillDisappear(animated);

			// Each of the twelve subscriptions from ViewWillAppear is removed here, one for one. A
			// hidden screen therefore neither reloads its table nor shows alerts.
			InAppPurchaseManager.WaitingOnContentDownload -= HandleWaitingOnContentDownload;
			InAppPurchaseManager.ProductPurchasedOrRestored -= HandleProductPurchasedOrRestored;
			InAppPurchaseManager.PurchaseDeferred -= HandlePurchaseDeferred;
			InAppPurchaseManager.ProductContentDownloadUpdated -= HandleContentDownloadUpdated;
			InAppPurchaseManager.PurchaseFailedOrUserCanceled -= HandlePurchaseFailedOrUserCanceled;
			InAppPurchaseManager.RestoreFailed -= HandleRestoreFailedOrUserCanceled;
			InAppPurchaseManager.RestoreUserCancelled -= HandleRestoreFailedOrUserCanceled;
			InAppPurchaseManager.ProductContentDownloadRequiresRestoreOfAllProducts -= HandleContentDownloadRequiresRestoreOfAllProducts;
			InAppPurchaseManager.UnableToDownloadContent -= HandleUnableToDownloadContent;
			InAppPurchaseManager.UnableToSaveDownloadedContent -= HandleUnableToSaveDownloadedContent;
			InAppPurchaseManager.RemovedPaymentTransactions -= HandleRemovedPaymentTransactions;
			InAppPurchaseReceiptHelper.Instance.ReceiptVerified -= HandleReceiptVerified;
		}

		public override void ViewDidDisappear(bool animated)
		{
			base.ViewDidDisappear(animated);
		}

		/// <summary>
		/// Called only inside InvokeOnMainThread, because it reloads table rows.
		/// </summary>
		void updateTableSourceForProductIdentifier(string productIdentifier)
		{
			// Assumes the source set in ViewDidLoad is still in place. The cast result is used
			// without a check.
			InAppPurchaseTableSource source = TableView.Source as InAppPurchaseTableSource;
			source.UpdateProduct(TableView, productIdentifier);
		}

		#region Event Handlers
		/// <summary>
		/// Each handler first recomputes whether restore is enabled. It then refreshes the table on
		/// the main thread, either one product row or a full reload.
		/// </summary>
		void HandleWaitingOnContentDownload(object sender, InAppPurchaseWaitingOnContentEventArgs e)
		{
			determineIfRestoreEnabled();
			// The handler captures e, so the main-thread reload uses the identifier from this
			// event even if it runs later.
			InvokeOnMainThread(() => updateTableSourceForProductIdentifier(e.ProductIdentifier));
		}

		void HandleProductPurchasedOrRestored(object sender, InAppPurchaseProductIdentifierEventArgs e)
		{
			determineIfRestoreEnabled();
			InvokeOnMainThread(() => updateTableSourceForProductIdentifier(e.ProductIdentifier));
		}

		void HandlePurchaseDeferred(object sender, EventArgs e)
		{
			determineIfRestoreEnabled();
			// A deferral names no product, so the whole table is reloaded instead of one row.
			InvokeOnMainThread(() => TableView.ReloadData());
		}

		void HandleContentDownloadUpdated(object sender, InAppPurchaseDownloadEventArgs e)
		{
			determineIfRestoreEnabled();
			// The view model is updated before the main-thread reload, so the reloaded cell reads
			// the new DownloadInfo. A product that is not in this category gives null, and the
			// assignment is skipped. For example, a Completed download clears DownloadInfo and the
			// row no longer shows it.
			productCategoryViewModel.Items.FirstOrDefault(item => item.ProductIdentifier == e.ProductIdentifier)?.DownloadInfo = e.Download.State == DownloadState.Completed ? null : e.Download;
			InvokeOnMainThread(() => updateTableSourceForProductIdentifier(e.ProductIdentifier));
		}

		void HandleContentDownloadRequiresRestoreOfAllProducts(object sender, InAppPurchaseProductEventArgs e)
		{
			determineIfRestoreEnabled();
			// This event carries a product identifier, but every row is reloaded anyway.
			InvokeOnMainThread(() => TableView.ReloadData());
		}

		void HandlePurchaseFailedOrUserCanceled(object sender, InAppPurchaseFailedOrUserCanceledEventArgs e)
		{
			// Unlike the detail screen, this handler does not compare product identifiers. The
			// alert below can therefore appear for a product that has no row here.
			determineIfRestoreEnabled();
			InvokeOnMainThread(() => TableView.ReloadData());

			// A purchase the user cancelled is refreshed silently. Only real failures raise an
			// alert, with generic text when the error has no description.
			if (!e.UserCanceled)
			{
				string message = NSBundle.MainBundle.LocalizedString("Purchase could not be completed.", "");
				if (e.Error != null && !string.IsNullOrWhiteSpace(e.Error.LocalizedDescription))
				{
					message = e.Error.LocalizedDescription;
				}
				showMsg(NSBundle.MainBundle.LocalizedString("Purchase Error", ""), message, null, null, null, null);
			}
		}

		void HandleRestoreFailedOrUserCanceled(object sender, InAppPurchaseErrorEventArgs e)
		{
			determineIfRestoreEnabled();
			// The reload is queued first, so the table refreshes whether or not a toast or alert
			// follows.
			InvokeOnMainThread(() => TableView.ReloadData());

			// Restore completion reports the configuration status whatever the category, before
			// any restore error alert.
			switch (MainApplicationActivity.VehicleConfigServiceStatus)
			{
				case LastConfigServiceResult.Failed:
					BTProgressHUD.ShowToast(NSBundle.MainBundle.LocalizedString("Failed to Download Vehicle Configuration", ""), false, 4000, Common.ProgressHudDisplayMode.Text, null);
					break;

				case LastConfigServiceResult.NotAttempSinceDuplicateCall:
					BTProgressHUD.ShowToast(NSBundle.MainBundle.LocalizedString("Already Updating Vehicle Configuration", ""), false, 4000, Common.ProgressHudDisplayMode.Text, null);
					break;

				case LastConfigServiceResult.Success:
					BTProgressHUD.ShowToast(NSBundle.MainBundle.LocalizedString("Vehicle Configuration Up To Date", ""), false, 4000, Common.ProgressHudDisplayMode.Text, null);
					break;
			}

			// A restore that found nothing is told as the subscription screen tells it.
			if (e != null && e.ErrorType == InAppPurchaseErrorType.UserCancelled)
			{
				IAPCategoryTableView.ShowRestoreFinished(e);
			}
			else if (e != null && e.Error != null)
			{
				string message = NSBundle.MainBundle.LocalizedString("Restore could not be completed.", "");
				if (!string.IsNullOrWhiteSpace(e.Error.Message))
				{
					message = e.Error.Message;
				}
				showMsg(NSBundle.MainBundle.LocalizedString("Restore Error", ""), message, null, null, null, null);
			}
		}

		void HandleUnableToDownloadContent(object sender, InAppPurchaseProductEventArgs e)
		{
			// The single row is reloaded, but the alert below is shown for any product identifier,
			// including one from another category.
			determineIfRestoreEnabled();
			InvokeOnMainThread(() => updateTableSourceForProductIdentifier(e.ProductIdentifier));

			string title = NSBundle.MainBundle.LocalizedString("Unable to Download", "");
			string message = NSBundle.MainBundle.LocalizedString("Content could not be downloaded at this time.", "");
			showMsg(title, message, null, null, null, null);
		}

		void HandleUnableToSaveDownloadedContent(object sender, InAppPurchaseProductErrorEventArgs e)
		{
			determineIfRestoreEnabled();
			InvokeOnMainThread(() => updateTableSourceForProductIdentifier(e.ProductIdentifier));

			string title = NSBundle.MainBundle.LocalizedString("Downloaded Content Save Error", "");
			string message = NSBundle.MainBundle.LocalizedString("The downloaded content could not be saved to the user's device. Please free up space on the device and try again.", "");
			showMsg(title, message, null, null, null, null);
		}

		void HandleRemovedPaymentTransactions(object sender, InAppPurchaseTransactionsEventArgs e)
		{
			determineIfRestoreEnabled();
			// The reload happens even when no alert follows.
			InvokeOnMainThread(() => TableView.ReloadData());

			// The queue reports every finished transaction removed: a completed purchase or restore is no removed
			// purchase.
			if (e.Transactions.All(t => t.TransactionState == SKPaymentTransactionState.Purchased || t.TransactionState == SKPaymentTransactionState.Restored))
				return;

			string title = NSBundle.MainBundle.LocalizedString("Purchase Removed", "");
			string message = NSBundle.MainBundle.LocalizedString("Your remove the purchases for some items.", "");

			showMsg(title, message, null, null, null, null);
		}

		void HandleReceiptVerified(object sender, EventArgs e)
		{
			determineIfRestoreEnabled();
			InvokeOnMainThread(() => TableView.ReloadData());
		}
		#endregion

		#region Private Definitions
		partial class InAppPurchaseTableSource : UITableViewSourceStyled
		{
			internal static readonly float ProductRowHeight;
			internal static readonly float RestoreButtonRowHeight;
			/// <summary>
			/// Looked up once, when the type is initialised, not each time the header is drawn.
			/// </summary>
			static readonly string RestoreButtonTitleForHeader = NSBundle.MainBundle.LocalizedString("In App Purchase Table RestoreButtonTitleForHeader", "");
			/// <summary>
			/// The restore section holds exactly one row, the restore button.
			/// </summary>
			static readonly int RestoreButtonSectionNumberOfRows = 1;
			InAppProductCategoryViewModel productCategoryViewModel;
			readonly UINavigationController navigationController;
			/// <summary>
			/// Gates taps on the restore row. It is changed only through SetRestoreEnabled, which
			/// also redraws that row.
			/// </summary>
			bool enableRestore;

			/// <summary>
			/// The restore row's reuse key is handed to the styled base source.
			/// </summary>
			public InAppPurchaseTableSource(InAppProductCategoryViewModel productCategory, UINavigationController navigationController)
				: base(IAPRestorePurchasesRow.Key)
			{
				productCategoryViewModel = productCategory;
				this.navigationController = navigationController;
			}

			public void SetRestoreEnabled(UITableView tableView, bool isEnabled)
			{
				enableRestore = isEnabled;
				// Only the restore row is reloaded, so product rows keep their current cells.
				tableView.ReloadRows(GetNSIndexPathOfRestoreButton(), UITableViewRowAnimation.Automatic);
			}

			public void UpdateProduct(UITableView tableView, string productIdentifier)
			{
				reloadRowForProductIdentifier(tableView, productIdentifier);
			}

			void reloadRowForProductIdentifier(UITableView tableView, string productIdentifier)
			{
				// Products of other categories have no row here.
				InAppProductViewModel productViewModel = productCategoryViewModel.Items.FirstOrDefault(item => productIdentifier == item.ProductIdentifier);
				if (productViewModel == null)
					return;
				// The Items index becomes the row. For example, the product at Items index 2
				// reloads row 2 of the Products section.
				var indexPath = NSIndexPath.FromItemSection(productCategoryViewModel.Items.IndexOf(productViewModel), (int)Sections.Products);
				tableView.ReloadRows(new NSIndexPath[] { indexPath }, UITableViewRowAnimation.Automatic);
			}

			public override void RowSelected(UITableView tableView, NSIndexPath indexPath)
			{
				if (indexPath.Section == (int)Sections.Products)
				{
					// Assumes the table rows are in the same order as Items, as in
					// reloadRowForProductIdentifier.
					InAppProductViewModel productViewModel = productCategoryViewModel.Items[indexPath.Row];
					IAPProductsDetailViewController detailViewController = new IAPProductsDetailViewController(productViewModel);
					// Popping to root first keeps the stack at most one detail screen deep.
					navigationController.PopToRootViewController(false);
					navigationController.PushViewController(detailViewController, true);
				}
				else if (enableRestore)
				{
					// Nothing is awaited here. The table only changes when a manager event reaches
					// the handlers above.
					InAppPurchaseManager.RestorePreviousPurchases();
				}
				// Deselects every tapped row, including the restore section.
				tableView.DeselectRow(indexPath, true);
			}
		}
		#endregion
	}
}
