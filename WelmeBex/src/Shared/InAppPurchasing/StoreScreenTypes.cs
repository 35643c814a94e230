using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using StoreKit;
using WelmeBex.Mobile.Common.InAppPurchasing;

namespace WelmeBex.Shared.InAppPurchasing
{
	public enum IAPPurchaseState { NotPurchased, Purchased, Deferred }

	public enum IAPProductState { NotPurchased, Purchased, Waiting, Downloading, PausedDownload, FailedDownload }

	/// <summary>
	/// The features the user holds: the full version is the auto-renewing subscription.
	/// </summary>
	public class PurchasedFeatures
	{
		public IAPPurchaseState FullVersion { get; internal set; }
	}

	public static class IAPProductNames
	{
		public const string Interfaces = "Interfaces";
		public const string Simulators = "Simulators";
	}

	public class InAppPurchaseProcessingResult
	{
		public enum ResponseType { Ok, Error }

		public ResponseType Response { get; internal set; }
	}

	public class QueryInventoryException : Exception
	{
		public QueryInventoryException(string message, InAppPurchaseProcessingResult result) : base(message)
		{
			InAppPurchaseResult = result;
		}

		public InAppPurchaseProcessingResult InAppPurchaseResult { get; private set; }
	}

	/// <summary>
	/// Asks the store for a fresh receipt; the subscription screen makes one and asks nothing yet.
	/// </summary>
	public class ReceiptRequestManager
	{
	}

	internal partial class DownloadProgress
	{
		internal long ContentLength => totalBytesToReceive;
	}

	internal partial class InAppProductCategoryViewModel
	{
		internal InAppProductCategoryViewModel(InAppProductCategory category)
		{
			Name = category.Identifiers.Name;
			Description = category.Identifiers.Description;
			Restrictions = category.Identifiers.Restrictions;
			Products = category.Products.Select(p => new InAppProductViewModel(p)).ToList();
			ProductsDictionary = products.ToDictionary(p => p.ProductIdentifier);
		}

		internal List<InAppProductViewModel> Items => products;

		/// <summary>
		/// The catalogue's categories are the enhanced-diagnostics features.
		/// </summary>
		internal InAppPurchaseModuleType CategoryContentType => InAppPurchaseModuleType.Feature;
	}

	internal partial class InAppProductViewModel
	{
		internal string ProductIdentifier => InAppProduct.ProductIdentifier;
		internal string Title => InAppProduct.Title;
		internal string LocalizedTitleResourceKey => InAppProduct.Title;
		internal string LocalizedDescriptionResourceKey => InAppProduct.Description;
		internal string LocalizedPriceResourceKey => InAppProduct.FormattedPrice;
		internal bool IsFree => InAppProduct.Product != null && InAppProduct.Product.Price == 0;

		internal IAPProductState State => InAppPurchaseManager.Current.ActiveDownloads.ContainsKey(ProductIdentifier) ? IAPProductState.Downloading
			: InAppPurchaseManager.Current.IsProductPurchased(ProductIdentifier) ? IAPProductState.Purchased : IAPProductState.NotPurchased;

		/// <summary>
		/// Buys the product; true once the store completed the purchase, false when it failed or was cancelled.
		/// </summary>
		internal Task<bool> PurchaseAsync()
		{
			var manager = InAppPurchaseManager.Current;
			var result = new TaskCompletionSource<bool>();
			EventHandler<InAppPurchaseProductIdentifierEventArgs> purchased = null;
			EventHandler<InAppPurchaseFailedOrUserCanceledEventArgs> failed = null;
			Action<bool> end = done => {
				manager.ProductPurchasedOrRestored -= purchased;
				manager.PurchaseFailedOrUserCanceled -= failed;
				result.TrySetResult(done);
			};
			purchased = (s, e) => { if (e.ProductIdentifier == ProductIdentifier) end(true); };
			failed = (s, e) => { if (e.ProductIdentifier == ProductIdentifier) end(false); };
			manager.ProductPurchasedOrRestored += purchased;
			manager.PurchaseFailedOrUserCanceled += failed;
			manager.PurchaseProduct(ProductIdentifier);
			return result.Task;
		}
	}

	public partial class InAppPurchaseManager
	{
		/// <summary>
		/// The full version is the subscription that a verified receipt carries with an expiry still ahead; a
		/// deferred payment waits for approval.
		/// </summary>
		public PurchasedFeatures GetPurchasedFeatures()
		{
			var state = InAppPurchaseReceiptHelper.Instance.RestoredPurchases.Any(p => p.ExpiresDate > DateTime.UtcNow) ? IAPPurchaseState.Purchased
				: DefaultQueue.Transactions.Any(t => t.TransactionState == SKPaymentTransactionState.Deferred) ? IAPPurchaseState.Deferred : IAPPurchaseState.NotPurchased;
			return new PurchasedFeatures { FullVersion = state };
		}

		/// <summary>
		/// Asks the store for the named products, as one category.
		/// </summary>
		internal void QueryInventoryAsync(string[] productIdentifiers)
		{
			QueryInventory(new List<InAppProductIdentifierCategory> { new InAppProductIdentifierCategory(Mobile.Applications.CatalogResources.GetCatalogCategoryViewTitle(), null, productIdentifiers.ToList(), null) });
		}
	}
}
