using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using StoreKit;

namespace WelmeBex.Shared.InAppPurchasing
{
	/// <summary>
	/// Hosted content of a purchased product, as the store reports its download.
	/// </summary>
	public class InAppDownload : IDownloadInfo
	{
		public InAppDownload(string contentIdentifier, string contentVersion, NSUrl contentUrl, long contentLength, float progress, SKDownloadState state)
		{
			ContentIdentifier = contentIdentifier;
			ContentVersion = contentVersion;
			ContentUrl = contentUrl;
			ContentLength = contentLength;
			Progress = progress;
			// The two enums share their order up to Failed.
			State = state == SKDownloadState.Cancelled ? DownloadState.Canceled : (DownloadState)state;
		}

		/// <summary>
		/// The store's hosted content is the product's own: its identifier is the product's.
		/// </summary>
		public string ProductIdentifier => ContentIdentifier;
		public DownloadState State { get; private set; }
		public float DownloadPercentage => Progress * 100;
		public string FormattedDownloadStatusString => UIFileSize;
		public string ErrorMessage => null;
		public bool SupportsPause => true;
		public void StopDownload() => InAppPurchaseManager.Current.PauseDownload(ProductIdentifier);

		public string ContentIdentifier { get; private set; }
		public string ContentVersion { get; private set; }
		public NSUrl ContentUrl { get; private set; }
		public long ContentLength { get; private set; }

		/// <summary>
		/// From 0 to 1.
		/// </summary>
		public float Progress { get; private set; }

		public string UIFileSize => new DownloadProgress(0, 0, ContentLength).FormattedTotalBytesToReceive;
	}

	/// <summary>
	/// One store category as the catalogue gives it: its text and the identifiers of its products.
	/// </summary>
	internal class InAppProductIdentifierCategory
	{
		internal InAppProductIdentifierCategory(string name, string description, List<string> productIdentifiers, string restrictions)
		{
			Name = name;
			Description = description;
			Products = productIdentifiers;
			Restrictions = restrictions;
		}

		internal string Name { get; private set; }
		internal string Description { get; private set; }
		internal List<string> Products { get; private set; }
		internal string Restrictions { get; private set; }
	}

	/// <summary>
	/// One store category with the products that the store answered for it.
	/// </summary>
	internal class InAppProductCategory
	{
		internal InAppProductCategory(InAppProductIdentifierCategory identifiers, List<InAppProduct> products)
		{
			Identifiers = identifiers;
			Products = products;
		}

		internal InAppProductIdentifierCategory Identifiers { get; private set; }
		internal List<InAppProduct> Products { get; private set; }
	}

	public enum InAppPurchaseErrorType
	{
		Unknown,
		CouldNotReloadPurchases,
		UserCancelled,
		DownloadNotFound,
		CouldNotCheckoutProduct
	}

	public enum FailureType
	{
		CancelledByUser,
		TransactionFailed
	}

	public class InAppPurchaseException : Exception
	{
		public InAppPurchaseException(string message, InAppPurchaseErrorType errorType, Exception innerException = null)
			: base(message, innerException)
		{
			ErrorType = errorType;
		}

		public InAppPurchaseErrorType ErrorType { get; private set; }
	}

	public class InAppPurchaseErrorEventArgs : EventArgs
	{
		public InAppPurchaseErrorEventArgs(InAppPurchaseErrorType errorType, Exception error)
		{
			ErrorType = errorType;
			Error = error;
		}

		public InAppPurchaseErrorType ErrorType { get; private set; }
		public Exception Error { get; private set; }
	}

	public class InAppPurchaseProductEventArgs : EventArgs
	{
		public InAppPurchaseProductEventArgs(string productIdentifier)
		{
			ProductIdentifier = productIdentifier;
		}

		public string ProductIdentifier { get; private set; }
	}

	public class InAppPurchaseProductErrorEventArgs : InAppPurchaseProductEventArgs
	{
		public InAppPurchaseProductErrorEventArgs(string productIdentifier) : base(productIdentifier)
		{
		}
	}

	internal class InAppPurchaseFailedOrUserCanceledEventArgs : InAppPurchaseProductEventArgs
	{
		internal InAppPurchaseFailedOrUserCanceledEventArgs(string productIdentifier, FailureType failureType, string message, NSError error)
			: base(productIdentifier)
		{
			FailureType = failureType;
			Message = message;
			Error = error;
		}

		internal FailureType FailureType { get; private set; }
		internal string Message { get; private set; }
		internal NSError Error { get; private set; }
		internal bool UserCanceled { get { return FailureType == FailureType.CancelledByUser; } }
	}

	internal class InAppPurchaseWaitingOnContentEventArgs : InAppPurchaseProductIdentifierEventArgs
	{
		internal InAppPurchaseWaitingOnContentEventArgs(string productIdentifier, bool isOnCellular) : base(productIdentifier)
		{
			IsOnCellular = isOnCellular;
		}

		internal bool IsOnCellular { get; private set; }
	}

	public class InAppPurchaseTransactionsEventArgs : EventArgs
	{
		public InAppPurchaseTransactionsEventArgs(SKPaymentTransaction[] transactions)
		{
			Transactions = transactions;
		}

		public SKPaymentTransaction[] Transactions { get; private set; }
	}

	internal class InAppPurchaseQueryInventoryEventArgs : EventArgs
	{
		internal InAppPurchaseQueryInventoryEventArgs(Dictionary<string, List<InAppProductIdentifierCategory>> productCategories)
		{
			ProductCategories = productCategories;
		}

		internal Dictionary<string, List<InAppProductIdentifierCategory>> ProductCategories { get; private set; }

		/// <summary>
		/// Why the store's answer could not be used; null when it could.
		/// </summary>
		internal QueryInventoryException QueryInventoryException { get; set; }
	}

	public class ReceiptRequestFailedEventArgs : EventArgs
	{
		public NSError Error { get; set; }
	}

	internal static class InAppPurchaseExtensions
	{
		internal static string GetLocalizedPriceStringFromProduct(this SKProduct product)
		{
			return product.Price.ToString("C", product.PriceLocale);
		}

		internal static DateTime ToDateTime(this NSDate date)
		{
			return date;
		}

		internal static string GetInvalidOperationMessageWithInnerExceptionMessagesIfAny(this Exception exception)
		{
			var messages = new List<string>();
			for (var e = exception; e != null; e = e.InnerException)
				messages.Add(e.Message);
			return string.Join(" ", messages);
		}
	}

	internal partial class DownloadProgress
	{
		string FormatBytes(long bytes)
		{
			string[] units = { "B", "KB", "MB", "GB" };
			double value = bytes;
			int unit = 0;
			for (; value >= 1024 && unit < units.Length - 1; unit++)
				value /= 1024;
			return value.ToString("0.#") + " " + units[unit];
		}
	}

	public partial class InAppPurchaseReceiptHelper
	{
		bool ByteArrayCompare(byte[] first, byte[] second)
		{
			return first != null && second != null && first.SequenceEqual(second);
		}

		/// <summary>
		/// Asks the store for a fresh receipt, then verifies it here.
		/// </summary>
		public void DownloadReceipt(Action onSuccess, Action<Exception> onError)
		{
			EventHandler finished = null;
			EventHandler<ReceiptRequestFailedEventArgs> failed = null;
			finished = (sender, e) => {
				ReceiptRequestFinished -= finished;
				ReceiptRequestFailed -= failed;
				VerifyReceipt();
				onSuccess();
			};
			failed = (sender, e) => {
				ReceiptRequestFinished -= finished;
				ReceiptRequestFailed -= failed;
				onError(new Exception(e.Error.LocalizedDescription));
			};
			ReceiptRequestFinished += finished;
			ReceiptRequestFailed += failed;
			RefreshReceipt();
		}

		/// <summary>
		/// The purchases of a receipt that passed every check.
		/// </summary>
		public IEnumerable<InAppPurchase> RestoredPurchases {
			get { return IsReceiptValid && ReceiptPurchases != null ? ReceiptPurchases : new List<InAppPurchase>(); }
		}
	}

	public partial class InAppPurchaseManager
	{
		readonly HashSet<string> purchasedProductIdentifiers = new HashSet<string>();

		/// <summary>
		/// The manager that the app made at start; the screens and the catalogue reach the store through it.
		/// </summary>
		public static InAppPurchaseManager Current { get; private set; }

		/// <summary>
		/// Adds the transaction observer to the payment queue, so that purchases, restores and downloads reach this
		/// manager. The app calls it once, at start.
		/// </summary>
		public void RegisterTransactionObserver()
		{
			transactionObserver = new InAppPurchasePaymentTransactionObserver(this, statusLog);
			DefaultQueue.AddTransactionObserver(transactionObserver);
		}

		/// <summary>
		/// Occurs when a purchased or restored product waits for its hosted content.
		/// </summary>
		internal event EventHandler<InAppPurchaseWaitingOnContentEventArgs> WaitingOnContentDownload;

		/// <summary>
		/// The categories with the store's products, once the store has answered QueryInventory.
		/// </summary>
		internal List<InAppProductCategory> AvailableProductCategories {
			get { return availableProductCategories; }
		}

		/// <summary>
		/// True while a products request or a payment waits for the store's answer.
		/// </summary>
		public bool IsBusy {
			get { return productsRequest != null || DefaultQueue.Transactions.Any(t => t.TransactionState == SKPaymentTransactionState.Purchasing); }
		}

		/// <summary>
		/// Cancels the products request that waits for the store's answer. A payment cannot be withdrawn: the store
		/// answers it.
		/// </summary>
		public void CancelRequest()
		{
			if (productsRequest != null)
				productsRequest.Cancel();
			productsRequest = null;
		}

		/// <summary>
		/// True once the store has completed a purchase or a restore of the product.
		/// </summary>
		public bool IsProductPurchased(string productIdentifier)
		{
			return purchasedProductIdentifiers.Contains(productIdentifier);
		}

		public IDictionary<string, InAppDownload> ActiveDownloads {
			get {
				return DefaultQueue.Transactions.Where(t => t.Downloads != null).SelectMany(t => t.Downloads).Where(d => d.DownloadState == SKDownloadState.Active)
					.GroupBy(d => d.Transaction.Payment.ProductIdentifier, (id, all) => all.First())
					.ToDictionary(d => d.Transaction.Payment.ProductIdentifier, d => new InAppDownload(d.ContentIdentifier, d.ContentVersion, d.ContentUrl, d.ContentLength, d.Progress, d.DownloadState));
			}
		}

		public InAppProduct FindOrCreateNewProduct(string productIdentifier)
		{
			var products = availableProductCategories == null ? new List<InAppProduct>() : availableProductCategories.SelectMany(c => c.Products);
			return products.FirstOrDefault(p => p.ProductIdentifier == productIdentifier) ?? new InAppProduct(productIdentifier);
		}
	}
}
