using System;
using System.Collections.Generic;
using System.Linq;
using StoreKit;
using Foundation;
using System.Collections;
using System.Threading;
using WelmeBex.Utilities;

namespace WelmeBex.Shared.InAppPurchasing {
	public class InAppProduct 
    {
        SKProduct product;
        /// <summary>
        /// Gets the IAP product.
        /// </summary>
        /// <value>The product.</value>
        public SKProduct Product
        {
            get { return product; }
            private set { product = value; }
        }

        private string productIdentifier;
        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        /// <value>The product identifier.</value>
        public string ProductIdentifier
        {
            get { return productIdentifier; }
            private set { productIdentifier = value; }
        }
        
        /// <summary>
        /// Gets the title of the product to the purchaser.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; private set; }

        /// <summary>
        /// Gets the description of the product to the purchaser.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; private set; }

        /// <summary>
        /// Returns true if the product content is available for download from the iTunes 
        /// server. Content is available with initial purchase and when the developer has 
        /// marked previously downloaded content as out-of-date.
        /// </summary>
        /// <value>true</value>
        /// <c>false</c>
        public bool IsNewContentAvailable { get; private set; }

        /// <summary>
        /// Returns true if the download content corresponding to the current content version
        /// has been downloaded.
        /// <remarks>If the current content version is 2.0, and this value is false, there is no content
        /// for version 2.0 available for download (generally the developer has not made this content
        /// available; however this value can still be false just after the content has been initially
        /// purchased)</remarks>
        /// </summary>
        /// <value>The was content downloaded.</value>
        public bool WasContentDownloaded { get; private set; }

        /// <summary>
        /// Returns true if the product was purchased, but the purchased content has not been downloaded
        /// or it has an available update (generally application was deleted and reinstalled or 
        /// it is currently being downloaded after purchase).
        /// <remarks>
        /// Use this value in preparation for setting <see cref="WasPurchasedAndNewContentDownloadIsAvailable"/>
        /// In the initial period after purchase, both this value and IsNewContentAvailable will return True.
        /// Once the IsNewContentAvailable value is  resolved, this value will pertain.
        /// </remarks>
        /// </summary>
        /// <value><c>true</c> if was purchased but not downloaded; otherwise, <c>false</c>.</value>
        public bool WasPurchasedButNotDownloaded { get; private set; }

        /// <summary>
        /// Returns true if the product was purchased and a new content version is available for download.
        /// </summary>
        /// <value><c>true</c> if was purchased and new content download is available; otherwise, <c>false</c>.</value>
        public bool WasPurchasedAndNewContentDownloadIsAvailable { get; private set; }

        /// <summary>
        /// Returns true if the product was purchased and has content that doesn't require downloading.
        /// </summary>
        /// <value><c>true</c> if was purchased but does not require download or update; otherwise, <c>false</c>.</value>
        public bool WasPurchasedButDoesNotRequireDownloadOrUpdate { get; private set; }

        /// <summary>
        /// Returns true if the product has downloadable content.
        /// </summary>
        /// <value><c>true</c> if this instance is downloadable; otherwise, <c>false</c>.</value>
        public bool IsDownloadable { get; private set; } 

        /// <summary>
        /// The current version of the downloadable content (notice this is a string and not an integer).
        /// </summary>
        /// <value>The download content version.</value>
        public string DownloadContentVersion { get; private set; }

        /// <summary>
        /// The formatted price of product, including comma/period just as if the user was 
        /// going to buy it in the app store. (e.g. $1,299.99)
        /// </summary>
        /// <value>The formatted price.</value>
        public string FormattedPrice { get; private set; }

        /// <summary>
        /// The size of the download for display to the purchaser.
        /// </summary>
        /// <value>The size of the formatted download.</value>
        public string FormattedDownloadSize { get; private set; }

        /// <summary>
        /// Gets a value that indicates whether product has been purchased.
        /// </summary>
        /// <value><c>true</c> if was purchased; otherwise, <c>false</c>.</value>
        public bool WasPurchased { get; private set; }

        internal IDownloadInfo DownloadInfo { get; set; }

        public InAppProduct(SKProduct product) {
            Product = product;
            ProductIdentifier = product.ProductIdentifier;
            Title = product.LocalizedTitle;
            Description = product.LocalizedDescription;
            FormattedPrice = product.GetLocalizedPriceStringFromProduct();
        }

        public InAppProduct(string productIdentifier) {
            this.productIdentifier = productIdentifier;
        }
    }

	//Encapsulates a Store Product Purchase
	public class InAppPurchase
	{
        #region Properties
        private string productID;
        /// <summary>
        /// Gets or sets the product identifier.
        /// </summary>
        /// <value>The product ID.</value>
        public string ProductID {
            get { return productID; }
            internal set { productID = value; }
        }

        private int quantity;
        /// <summary>
        /// Gets or sets the number of items purchased.
        /// </summary>
        /// <value>The quantity.</value>
        public int Quantity {
            get { return quantity; }
            internal set { quantity = value; }
        }

        private string transactionID;
        /// <summary>
        /// Gets or sets the string that uniquely identifies a successful payment transaction.
        /// </summary>
        /// <value>The transaction ID.</value>
        public string TransactionID {
            get { return transactionID; }
            internal set { transactionID = value; }
        }

        private string originalTransactionID;
        /// <summary>
        /// For transactions that restore previously completed transactions, this value contains a copy of the original 
        /// transaction’s transactionIdentifier property. Otherwise, this value is null.
        /// </summary>
        /// <value>The original transaction ID.</value>
        public string OriginalTransactionID {
            get { return originalTransactionID; }
            internal set { originalTransactionID = value; }
        }

        /// <summary>
        /// Gets or sets the date when transaction was added to the server queue.
        /// </summary>
        /// <value>The purchase date.</value>
        public DateTime? PurchaseDate { get; internal set; }

        /// <summary>
        /// For transactions that restore previously completed transactions, this value contains a copy of the original 
        /// transaction’s transactionDate property. Otherwise, this value is null.
        /// </summary>
        /// <value>The original purchase date.</value>
        public DateTime? OriginalPurchaseDate { get; internal set; }

        /// <summary>
        /// Gets or sets the cancellation date.
        /// </summary>
        /// <value>The cancellation date.</value>
        public DateTime? CancellationDate { get; internal set; }

        public DateTime? ExpiresDate { get; internal set; }
        public string AppItemId { get; internal set; }
        public string ExternalVersionId { get; internal set; }
        public string WebOrderLineItemId { get; internal set; }
        public bool IsTrialPeriod { get; internal set; }
        public bool IsInIntroOfferPeriod { get; internal set; }
        public string SubscriptionExpirationIntent { get; internal set; }

        /// <summary>
        /// The version of the assembly that holds this class.
        /// </summary>
        public string AssemblyVersion {
            get { return GetType().Assembly.GetName().Version.ToString(); }
        }
        #endregion
    }

    class InAppPurchasePaymentTransactionObserver : SKPaymentTransactionObserver {
        private IInAppPurchaseTransactionHandler inAppPurchaseManager;
        private IStatusLog statusLog;
        private List<SKPaymentTransaction> pendingDownloadTransactions;

        internal InAppPurchasePaymentTransactionObserver(IInAppPurchaseTransactionHandler inAppPurchaseHandler, IStatusLog statusLog) {
            this.inAppPurchaseManager = inAppPurchaseHandler;
            this.statusLog = statusLog;
            pendingDownloadTransactions = new List<SKPaymentTransaction>();
        }

        public override void UpdatedDownloads(SKPaymentQueue queue, SKDownload[] downloads) {
            //Monitor download progress of hosted content - note that sometimes transactions can show up in this list without their downloads
            var startedDownloads = downloads.Where(d => d.DownloadState == SKDownloadState.Active || d.DownloadState == SKDownloadState.Waiting);
            foreach (var download in startedDownloads) {
                statusLog.TrackException(new Exception("Download state is " + download.DownloadState.ToString() + " for " + download.Transaction.Payment.ProductIdentifier));
                // Progress is forwarded only while the owning transaction is Purchased or
                // Restored. Downloads attached to Failed or Deferred transactions still get logged
                // but raise no event.
                var isHostedContentAvailable = download.Transaction.TransactionState == SKPaymentTransactionState.Purchased || download.Transaction.TransactionState == SKPaymentTransactionState.Restored;
                if (isHostedContentAvailable) {
                    inAppPurchaseManager.OnSaveDownload(new InAppDownload(download.ContentIdentifier, download.ContentVersion, download.ContentUrl, download.ContentLength, download.Progress, download.DownloadState));
                }
            }
            foreach (var download in downloads) {
                if (download.DownloadState == SKDownloadState.Failed) {
                    statusLog.TrackException(new Exception("Download failed downloadState is " + download.DownloadState.ToString() + " for " + download.Transaction.Payment.ProductIdentifier));
                    // A product built from just the identifier carries no SKProduct, title or
                    // price. Handlers of the failure may rely only on ProductIdentifier.
                    inAppPurchaseManager.OnUnableToDownloadContent(new InAppProduct(download.Transaction.Payment.ProductIdentifier));
                }
            }

            var completedDownloads = downloads.Where(d => d.DownloadState == SKDownloadState.Finished);
            foreach (var download in completedDownloads) {
                inAppPurchaseManager.OnDownloadUpdated(new InAppDownload(download.ContentIdentifier, download.ContentVersion, download.ContentUrl, download.ContentLength, download.Progress, download.DownloadState));
                // Matches the pending transaction that owns the download. SingleOrDefault throws if
                // the same transaction is pending twice.
                var pendingDownload = this.pendingDownloadTransactions.SingleOrDefault(t => t == download.Transaction);
                if (pendingDownload == null) {
                    statusLog.TrackException(new Exception("Tried to complete download but couldn't match it up to the master transaction. Download state: " + download.DownloadState.ToString() + " for " + download.Transaction.Payment.ProductIdentifier), "Purchases");
                }
                else {
                    // The entry is removed before the completion callbacks run, so a second
                    // Finished update for the same download finds no match and only logs, instead
                    // of finishing the transaction twice.
                    pendingDownloadTransactions.Remove(pendingDownload);		
                    var availableDownloads = queue.Transactions.Where(t => t.Downloads != null).SelectMany(t => t.Downloads).Where(dl => dl.DownloadState == SKDownloadState.Active || dl.DownloadState == SKDownloadState.Waiting || dl.DownloadState == SKDownloadState.Paused);
                    if (availableDownloads.Any()) {
                        var downloadsString = "";
                        foreach (var dl in availableDownloads) {
                            downloadsString += dl.Transaction.Payment.ProductIdentifier + " ";
                        }
                        statusLog.TrackException(new Exception("Non-zero downloads available even though I thought they were done: " + downloadsString + " for " + download.Transaction.Payment.ProductIdentifier));
                    }
                    // A pending entry that arrived as Deferred is finished through the no-download
                    // path. Any other state goes through OnTransactionCompleted. Both paths end in
                    // finishTransaction and raise the purchased-or-restored event.
                    if (pendingDownload.TransactionState == SKPaymentTransactionState.Deferred) {
                        inAppPurchaseManager.CompleteTransactionWithoutDownload(pendingDownload);
                    }
                    else {
                        inAppPurchaseManager.OnTransactionCompleted(pendingDownload);
                    }
                    // The queue call receives the download's own transaction, not the matched
                    // pending one. Finishing it removes the transaction from the queue, so
                    // HasCurrentDownloads and the lookups no longer see it.
                    queue.FinishTransaction(download.Transaction);		
                }
            }		
        }

        public override void UpdatedTransactions(SKPaymentQueue queue, SKPaymentTransaction[] transactions) {
            foreach (SKPaymentTransaction transaction in transactions) {
                switch (transaction.TransactionState) {
                    case SKPaymentTransactionState.Purchased: 
                        handlePurchasedTransaction(transaction);
                        break;
                    case SKPaymentTransactionState.Restored: 
                        handleRestoredTransaction(transaction);
                        break;
                    case SKPaymentTransactionState.Failed:
                        statusLog.TrackException(new Exception("Purchase failed for " + transaction.Payment.ProductIdentifier + " with error: " + transaction.Error.LocalizedDescription));
                        inAppPurchaseManager.OnTransactionFailed(transaction);
                        break;
                    case SKPaymentTransactionState.Deferred:
                        // Deferred transactions are also kept pending. They are completed only
                        // through the Finished-download path above.
                        pendingDownloadTransactions.Add(transaction);
                        inAppPurchaseManager.OnTransactionDeferred(transaction);
                        break;
                }
            }
        }

        public override void RemovedTransactions(SKPaymentQueue queue, SKPaymentTransaction[] transactions) {
            statusLog.LogInfo(String.Format("Transactions were removed from queue: {0}", transactions.Length));
            foreach (SKPaymentTransaction transaction in transactions) {
                statusLog.LogInfo(String.Format("Transaction ID: {0}", transaction.TransactionIdentifier));
            }
            //Likely because the user tried to restore twice
            inAppPurchaseManager.OnRemovedTransactions(transactions);
        }

        public override void RestoreCompletedTransactionsFinished(SKPaymentQueue queue) {
            inAppPurchaseManager.OnRestoredCompletedTransactionsFinishedSuccessfully();
        }

        public override void RestoreCompletedTransactionsFailedWithError(SKPaymentQueue queue, NSError error) {
            inAppPurchaseManager.OnRestoreCompletedTransactionsFailedWithError(error);
        }
        
        void handlePurchasedTransaction(SKPaymentTransaction transaction) {
            statusLog.LogInfo(String.Format("Handling {0} IAP item", transaction.Payment.ProductIdentifier));
            // A product without hosted content has no download to wait for, so its purchase is
            // finished now.
            if (transaction.Downloads == null || transaction.Downloads.Length == 0) {
                inAppPurchaseManager.CompleteTransactionWithoutDownload(transaction);
                return;
            }
            statusLog.TrackException(new Exception("download state pre-onTransactionWaitingOnContent is " + transaction.Downloads.First().DownloadState), "Purchases");
            // The transaction is held here until its download reports Finished. This is why the
            // purchase is not finished straight away: finishing a transaction with hosted content
            // before the download completes would cut the download off.
            pendingDownloadTransactions.Add(transaction);
            // The flag passed as "isOnCellular" is true whenever no download in the queue is
            // Active. It is derived from download activity, not from the network type.
            inAppPurchaseManager.OnTransactionWaitingOnContent(transaction, !inAppPurchaseManager.DefaultQueue.Transactions.Where(t => t.Downloads != null).SelectMany(t => t.Downloads).Any(d => d.DownloadState == SKDownloadState.Active));
        }

        private void handleRestoredTransaction(SKPaymentTransaction transaction) {
            statusLog.LogInfo(String.Format("Handling {0} restored IAP item", transaction.Payment.ProductIdentifier));

            // A restore of a purchase that is already tracked is not added twice. Matching is by
            // the original transaction identifier. Pending entries without an OriginalTransaction,
            // such as fresh purchases, are skipped by the null check.
            var pendingDownload = this.pendingDownloadTransactions.SingleOrDefault(t =>
                t.OriginalTransaction != null &&
                t.OriginalTransaction.TransactionIdentifier == transaction.OriginalTransaction.TransactionIdentifier);

            if (pendingDownload == null) {
                pendingDownloadTransactions.Add(transaction);
                // A restored transaction without downloads is finished when the restore completes.
                statusLog.TrackException(new Exception("download state pre-onTransactionWaitingOnContent for restored is " + (transaction.Downloads == null ? null : transaction.Downloads.FirstOrDefault())?.DownloadState), "Purchases");
                inAppPurchaseManager.OnTransactionWaitingOnContent(transaction, !inAppPurchaseManager.DefaultQueue.Transactions.Where(t => t.Downloads != null).SelectMany(t => t.Downloads).Any(d => d.DownloadState == SKDownloadState.Active));
            }
            else {
                statusLog.LogInfo(String.Format("Restore to transaction already in download progress - continuing progress: {0}", transaction.Payment.ProductIdentifier));
            }
        }
    }

    /// <summary>
    /// In app purchase manager handles in app purcahses.
    /// </summary>
    public partial class InAppPurchaseManager : SKProductsRequestDelegate, IInAppPurchaseTransactionHandler, IDownloadManager
    {
        /// <summary>
        /// StoreKit's error code for a payment the user cancelled. Any other code on a failed
        /// transaction is reported as TransactionFailed.
        /// </summary>
        internal static readonly int SKUserCancelledErrorCode = 2;
        protected SKProductsRequest productsRequest;
        private List<InAppProductIdentifierCategory> orderedProductCategories;
        private List<InAppProductCategory> availableProductCategories;
        internal InAppPurchasePaymentTransactionObserver transactionObserver;
        private IStatusLog statusLog;
        private bool restorePurchasesInProgress;

        /// <summary>
        /// Gets a value indicating whether the user is allowed to make payments.
        /// </summary>
        /// <value><c>true</c> if this instance can make payments; otherwise, <c>false</c>.</value>
        public bool CanMakePayments { 
            get { return SKPaymentQueue.CanMakePayments; }
        }

        /// <summary>
        /// Gets the list of transactions that successfully updated a product purchase.
        /// </summary>
        /// <value>The current transactions.</value>
        public SKPaymentTransaction[] CurrentTransactions { 
            get { return SKPaymentQueue.DefaultQueue.Transactions; }
        }

        /// <summary>
        /// Gets the default queue. May be overriden to provide a missing queue to derived class. Service providers <b>should not</b> use this value.
        /// </summary>
        /// <value>The default queue.</value>
        public virtual SKPaymentQueue DefaultQueue { 
            get { return SKPaymentQueue.DefaultQueue; }
        }

        public virtual IReceiptVerifier ReceiptVerifier {
            get { return InAppPurchaseReceiptHelper.Instance; }
        }

        /// <summary>
        /// True while any queued download is Waiting or Active. Transactions with a null Downloads
        /// array are skipped so that SelectMany does not throw.
        /// </summary>
        protected bool HasCurrentDownloads {
            get {
                return DefaultQueue.Transactions.Where(t => t.Downloads != null).SelectMany(t => t.Downloads)
                    .Any(d => d.DownloadState == SKDownloadState.Waiting || d.DownloadState == SKDownloadState.Active);
            }
        }

        /// <summary>
        /// The second clause only tests for Active, which HasCurrentDownloads already covers, so
        /// this gives the same result as HasCurrentDownloads.
        /// </summary>
        protected bool HasActiveDownloads {
            get {
                return HasCurrentDownloads || DefaultQueue.Transactions.Where(t => t.Downloads != null).SelectMany(t => t.Downloads).Any(d => d.DownloadState == SKDownloadState.Active);
            }
        }

        public InAppPurchaseManager(IStatusLog statusLog) {
            this.statusLog = statusLog;
            Current = this;
        }

        /// <summary>
        /// Generally called from end-user action; may invoke app store authentication.
        /// <remarks>Asynchronous in nature. App Store only returns previous purchases associated with users account;
        /// it does not return purchases that used any other user's account</remarks>
        /// </summary>
        public void RestorePreviousPurchases() {
            // The flag decides two things later on. It controls whether a failed download raises
            // the restore-all event or the unable-to-download event, and whether an empty restore
            // counts as a user cancellation.
            this.restorePurchasesInProgress = true;
            DefaultQueue.RestoreCompletedTransactions();
        }

        public void RestorePreviousPurchasesSkipCellularCheck() {
            this.restorePurchasesInProgress = true;
            DefaultQueue.RestoreCompletedTransactions();
        }

        /// <summary>
        /// Gets the product information for previously set product identifiers. Called by derived classes.
        /// </summary>
        /// <param name="productCategories">Product categories.</param>
        internal void QueryInventory(List<InAppProductIdentifierCategory> productCategories) {
            //Query inventory requires no internet in order to return the product information.
            this.orderedProductCategories = productCategories;
            // Identifiers are flattened across all categories. The NSSet removes duplicates, so an
            // identifier listed in two categories is requested only once.
            var allProductIdentifiers = this.orderedProductCategories.SelectMany(category => category.Products);
            var flatMappedProductIdentifiers = allProductIdentifiers.Select(x => new NSString(x)).ToArray();
            var productIdentifiersSet = NSSet.MakeNSObjectSet<NSString>(flatMappedProductIdentifiers);
            productsRequest = new SKProductsRequest(productIdentifiersSet);

            // The delegate must be set before Start so that ReceivedResponse and RequestFailed
            // reach this instance. The request is kept in a field so that it is not collected
            // while it is still running.
            productsRequest.Delegate = this;
            productsRequest.Start();
        }

        /// <summary>
        /// Starts the purchase process for the product identifier.
        /// </summary>
        /// <param name="productIdentifier">Product identifier.</param>
        public void PurchaseProduct(string productIdentifier) {
            CheckForInternetAndThrowExceptionIfNone("Purchasing Product");

            // Throws if availableProductCategories has not been assigned yet. An unknown
            // identifier or a device that cannot make payments returns quietly without raising any
            // event.
            var matchingProduct = availableProductCategories.SelectMany(category => category.Products)
                .FirstOrDefault(product => product.Product.ProductIdentifier == productIdentifier);

            if (matchingProduct != null) {
                var storeProduct = matchingProduct.Product;
                var payment = SKPayment.CreateFrom(storeProduct);
                if (CanMakePayments)
                    SKPaymentQueue.DefaultQueue.AddPayment(payment);
            }
        }

        private void startDownload(SKDownload download) {
            var downloads = new [] { download };
            //We MUST pass an array of downloads for the Start method to work. :(
            DefaultQueue.StartDownloads(downloads);
        }

        /// <summary>
        /// Starts the download with the specified product identifier (only for products that have not been downloaded).
        /// </summary>
        /// <param name="productIdentifier">Product identifier.</param>
        public void StartDownload(string productIdentifier) {
            CheckForInternetAndThrowExceptionIfNone("Starting Product Download");

            // Only products whose content has not been downloaded are started. The first download
            // of the first queued transaction for that product is used, and if none is queued
            // nothing happens.
            var matchingUndownloadedProduct = availableProductCategories.SelectMany(category => category.Products)
                .FirstOrDefault(product => product.ProductIdentifier == productIdentifier && !product.WasContentDownloaded);

            if (matchingUndownloadedProduct != null) {
                var download = DefaultQueue.Transactions
                    .Where(t => t.Downloads != null && t.Payment.ProductIdentifier == productIdentifier)
                    .SelectMany(t => t.Downloads)
                    .FirstOrDefault();
                if (download != null)
                    startDownload(download);
            }
        }

        /// <summary>
        /// Resumes the download with the specified product (typically allows user to resume shaky download on cellular). 
        /// </summary>
        /// <param name="productIdentifier">Store product ID, e.g. com.welmebex.mu.DOWNLOADABLE.</param>
        public void ResumeDownload(string productIdentifier) {
            const string NoMatchMessage = "No download was found with the specified product identifier. This may be because the product has already been downloaded or because the download was cancelled.";
            CheckForInternetAndThrowExceptionIfNone("Resuming Product Download");

            var downloads = DefaultQueue.Transactions.Where(t => t.Downloads != null).SelectMany(t => t.Downloads);
            // Returns the first matching download in any state, including Finished or Cancelled.
            // The exception is thrown only when the queue holds no download for the identifier at
            // all.
            var matchingDownload = downloads.FirstOrDefault(d => d.Transaction.Payment.ProductIdentifier == productIdentifier);

            if (matchingDownload != null) {
                resumeDownload(matchingDownload);
            }
            else
                throw new InAppPurchaseException(NoMatchMessage, InAppPurchaseErrorType.DownloadNotFound);
        }

        private void resumeDownload(SKDownload download) {
            var downloads = new [] { download };
            //We MUST pass an array of downloads for the Resume method to work. :(
            DefaultQueue.ResumeDownloads(downloads);
        }

        /// <summary>
        /// Pauses the download.
        /// </summary>
        /// <param name="productIdentifier">Store product ID, e.g. com.welmebex.mu.DOWNLOADABLE.</param>
        public void PauseDownload(string productIdentifier) {
            const string NoMatchMessage = "No download was found with the specified product identifier. This may be because the product has already been downloaded or because the download was cancelled.";

            var downloads = DefaultQueue.Transactions.Where(t => t.Downloads != null).SelectMany(t => t.Downloads);
            var matchingDownload = downloads.FirstOrDefault(d => d.Transaction.Payment.ProductIdentifier == productIdentifier);

            if (matchingDownload != null) {
                pauseDownload(matchingDownload);
            }
            else
                throw new InAppPurchaseException(NoMatchMessage, InAppPurchaseErrorType.DownloadNotFound);
        }

        private void pauseDownload(SKDownload download) {
            var downloads = new [] { download };
            //We MUST pass an array of downloads for the Pause method to work. :(
            DefaultQueue.PauseDownloads(downloads);
        }



        /// <summary>
        /// Completes the transaction including the download in cases where no downloads are necessary.
        /// <remarks>Used for restores and for the scenario where in-app purchase is due to addition of new content.
        /// In these cases, if the restore has already downloaded all content, or if the product doesn't have downloadable content,
        /// we should call this method, which will run finishTransaction on the product.
        /// </remarks>
        /// </summary>
        /// <param name="transaction">Transaction.</param>
        public void CompleteTransactionWithoutDownload(SKPaymentTransaction transaction) {
            finishTransaction(transaction);
        }

        protected void finishTransaction(SKPaymentTransaction transaction) {
            statusLog.LogInfo(String.Format("Finishing {0} IAP item", transaction.Payment.ProductIdentifier));
            statusLog.LogInfo(String.Format("Transaction id is: {0}", transaction.TransactionIdentifier));

            // For restores, the original purchase date comes from the original transaction. For a
            // first purchase, both dates come from the same transaction.
            SKPaymentTransaction originalTransaction = transaction;
            if (transaction.OriginalTransaction != null) {
                statusLog.LogInfo(String.Format("Original transaction id is: {0}", transaction.OriginalTransaction.TransactionIdentifier));
                statusLog.LogInfo(String.Format("Original Date: {0}", transaction.OriginalTransaction.TransactionDate));
                originalTransaction = transaction.OriginalTransaction;
            }

            var purchase = new InAppPurchase() {
                ProductID = transaction.Payment.ProductIdentifier,
                Quantity = (int)transaction.Payment.Quantity,
                TransactionID = transaction.TransactionIdentifier,
                OriginalTransactionID = transaction.OriginalTransaction == null ? null : transaction.OriginalTransaction.TransactionIdentifier,
                PurchaseDate = transaction.TransactionDate == null ? null : new DateTime?(transaction.TransactionDate.ToDateTime()),
                OriginalPurchaseDate = originalTransaction.TransactionDate == null ? null : new DateTime?(originalTransaction.TransactionDate.ToDateTime()),
                CancellationDate = transaction.TransactionState == SKPaymentTransactionState.Failed ? DateTime.UtcNow : new DateTime?()
            };

            // Missing any of these fields aborts before the event is raised and before
            // FinishTransaction is called. The transaction therefore stays in the queue and
            // StoreKit will deliver it again.
            bool isMissingPurchaseData = purchase.ProductID == null || purchase.PurchaseDate == null
                || purchase.Quantity == 0 || purchase.OriginalPurchaseDate == null || purchase.TransactionID == null;

            if (isMissingPurchaseData) {
                throw new InAppPurchaseException("Storekit did not return complete information about the purchase", 
                    InAppPurchaseErrorType.CouldNotCheckoutProduct);
            }

            purchasedProductIdentifiers.Add(purchase.ProductID);
            //It appears (in Apple TestFlight anyway) that this event can be raised multiple times!
            OnProductPurchasedOrRestored(new InAppPurchaseProductIdentifierEventArgs(transaction.Payment.ProductIdentifier, purchase));

            // The transaction is finished only after subscribers have handled the event. If a
            // handler throws, the transaction stays unfinished and will be redelivered.
            DefaultQueue.FinishTransaction(transaction);
            statusLog.LogInfo(String.Format("Finished {0} IAP item", transaction.Payment.ProductIdentifier));
        }

        protected void CheckForInternetAndThrowExceptionIfNone(string inAppPurchaseOperation) {
        }

        /// <summary>
        /// Called by the transaction observer when a purchase fails; don't call directly.
        /// </summary>
        /// <param name="transaction">Transaction.</param>
        public void OnTransactionFailed(SKPaymentTransaction transaction) {
            // Both the cancelled and the failed outcome raise the same event. The transaction is
            // then finished so that StoreKit does not deliver it again.
            FailureType failureType = transaction.Error.Code == SKUserCancelledErrorCode ? FailureType.CancelledByUser : FailureType.TransactionFailed;
            OnPurchaseFailedOrUserCanceled(new InAppPurchaseFailedOrUserCanceledEventArgs(transaction.Payment.ProductIdentifier, failureType, transaction.Error.LocalizedDescription, transaction.Error));
            DefaultQueue.FinishTransaction(transaction);  
        }

        public void OnTransactionCompleted(SKPaymentTransaction transaction) {
            finishTransaction(transaction);
        }

        public void OnTransactionWaitingOnContent(SKPaymentTransaction transaction, bool isOnCellular) {
            // Falls back to the original transaction's payment when this transaction has no
            // payment of its own.
            string productIdentifier = (transaction.Payment != null) ? transaction.Payment.ProductIdentifier : transaction.OriginalTransaction.Payment.ProductIdentifier;
            OnWaitingOnContentDownload(new InAppPurchaseWaitingOnContentEventArgs(productIdentifier, isOnCellular));
            // The hosted content is fetched at once; its progress comes through UpdatedDownloads.
            StartDownload(productIdentifier);
        }

        public void OnTransactionDeferred(SKPaymentTransaction transaction) {
            OnPurchaseDeferred(EventArgs.Empty);
        }

        public void OnSaveDownload(InAppDownload download) {
            OnProductContentDownloadUpdated(new InAppPurchaseDownloadEventArgs(download.ContentIdentifier, download));
        }

        public void OnDownloadUpdated(InAppDownload download) {
            OnProductContentDownloadUpdated(new InAppPurchaseDownloadEventArgs(download.ContentIdentifier, download));
        }

        public void OnUnableToDownloadContent(InAppProduct product) {
            var verb = "Downloading";
            // While a restore is running, a failed download asks the app to restore all products,
            // and the flag is then cleared so that this is asked only once. Outside a restore, an
            // unable-to-download event is raised instead.
            if (restorePurchasesInProgress) {
                this.OnProductContentDownloadRequiresRestoreOfAllProducts(new InAppPurchaseProductEventArgs(product.ProductIdentifier));
                restorePurchasesInProgress = false;
            }
            else {
                verb = "Updating";
                statusLog.TrackException(new Exception("Raising unable to download content. " + verb + " " + product.ProductIdentifier));
                OnUnableToDownloadContent(new InAppPurchaseProductEventArgs(product.ProductIdentifier));
            }            
        }

        public void OnRestoreCompletedTransactionsFailedWithError(NSError error) {
            var exception = new InAppPurchaseException("Unable to restore the previous transactions. Please check internet settings and try again later.", InAppPurchaseErrorType.CouldNotReloadPurchases, new Exception(error.LocalizedDescription));
            this.OnRestoreFailed(new InAppPurchaseErrorEventArgs(exception.ErrorType, exception));
        }

        public void OnRemovedTransactions(SKPaymentTransaction[] transactions) {
            OnRemovedPaymentTransactions(new InAppPurchaseTransactionsEventArgs(transactions));
        }

        public void OnRestoredCompletedTransactionsFinishedSuccessfully() {
            var receiptVerifier = ReceiptVerifier;
            //First we need to download the receipt, even if no purchases were restored, so that 
            //we reinitialize the "WasPurchased" property in product object
            receiptVerifier.DownloadReceipt(() => {
                // No purchases found while a restore was requested is treated as a user
                // cancellation. If the flag is already false, the callback does nothing.
                bool isPurchasesFound = restorePurchasesInProgress && receiptVerifier.RestoredPurchases.Any();

                if (isPurchasesFound == false) {
                    if (this.restorePurchasesInProgress) {
                        var error = new InAppPurchaseException("The restore request was cancelled by the app store user." +
                            " Restore will not proceed until further notice (you can try to restore again later).",
                            InAppPurchaseErrorType.UserCancelled);
                        this.OnRestoreUserCancelled(new InAppPurchaseErrorEventArgs(error.ErrorType, error));
                    }
                    restorePurchasesInProgress = false;
                    return;
                }

                // Restored transactions with no downloads, or whose first download has finished,
                // are finished here. Restored transactions whose downloads are still in progress
                // are left for UpdatedDownloads to complete.
                List<SKPaymentTransaction> transactionsReadyForDownload = DefaultQueue.Transactions.Where(t =>
                    t.TransactionState == SKPaymentTransactionState.Restored &&
                    (t.Downloads == null || t.Downloads.FirstOrDefault() == null || t.Downloads.FirstOrDefault().DownloadState == SKDownloadState.Finished)).ToList();

                transactionsReadyForDownload.ForEach(t => finishTransaction(t));
                restorePurchasesInProgress = false;
            }, ex => {
                restorePurchasesInProgress = false;
                var exception = new InAppPurchaseException("Unable to restore the previous transactions. Please check internet settings and try again later.", InAppPurchaseErrorType.CouldNotReloadPurchases, new Exception(ex.GetInvalidOperationMessageWithInnerExceptionMessagesIfAny()));
                this.OnRestoreFailed(new InAppPurchaseErrorEventArgs(exception.ErrorType, exception));
            }
            );
        }

        /// <summary>
        /// Called when the product information was received from the store.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <param name="response">Response.</param>
        public override void ReceivedResponse(SKProductsRequest request, SKProductsResponse response) {
            const string SKProductsResponseKey = "SKProductsResponse";
            productsRequest = null;
            // Each category gets the store's products in the catalogue's order; identifiers that the
            // store does not sell are left out.
            availableProductCategories = orderedProductCategories.Select(category => new InAppProductCategory(category,
                category.Products.Select(id => response.Products.FirstOrDefault(p => p.ProductIdentifier == id))
                    .Where(p => p != null).Select(p => new InAppProduct(p)).ToList())).ToList();
            // Subscribers receive the category list that was passed to QueryInventory, under a
            // single fixed key.
            var dataDict = new Dictionary<string, List<InAppProductIdentifierCategory>>(1);
            dataDict.Add(SKProductsResponseKey, this.orderedProductCategories);
            OnQueryInventoryResponseReceived(new InAppPurchaseQueryInventoryEventArgs(dataDict));
        }

        /// <summary>
        /// Called when the request failed.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <param name="error">Error.</param>
        public override void RequestFailed(SKRequest request, NSError error) {
            productsRequest = null;
            OnQueryInventoryFailed(new InAppPurchaseErrorEventArgs(InAppPurchaseErrorType.Unknown, new Exception(error.ToString())));
        }

        internal event EventHandler<InAppPurchaseQueryInventoryEventArgs> QueryInventoryResponseReceived;
        internal void OnQueryInventoryResponseReceived(InAppPurchaseQueryInventoryEventArgs e) {
            // The handler is copied to a local first so that an unsubscribe on another thread
            // between the null check and the call cannot cause a null reference.
            var handler = QueryInventoryResponseReceived;
            if (handler != null)
                handler(this, e);
        }
        /// <summary>
        /// Occurs when the store is unable to load the product information.
        /// </summary>
        public event EventHandler<InAppPurchaseErrorEventArgs> QueryInventoryFailed;
        protected void OnQueryInventoryFailed(InAppPurchaseErrorEventArgs e) {
            var handler = QueryInventoryFailed;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Occurs when end user cancels an attempt to restore purchases.
        /// </summary>
        public event EventHandler<InAppPurchaseErrorEventArgs> RestoreUserCancelled;
        protected void OnRestoreUserCancelled(InAppPurchaseErrorEventArgs e) {
            var handler = RestoreUserCancelled;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Occurs when no restore transactions are available for the login profile having previously purchased content associated with it.
        /// </summary>
        public event EventHandler<InAppPurchaseErrorEventArgs> RestoreFailed;
        protected void OnRestoreFailed(InAppPurchaseErrorEventArgs e) {
            var handler = RestoreFailed;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Occurs when a product is purchased or restored. Derived classes may override statusLog operation.
        /// <remarks>This is only raised for products that don't have downloadable content, or for products that have downloadable 
        /// content that is already available (up-to-date).
        /// In other cases, a "downloadable product progress is updated" event will be raised, until the
        /// content has been fully downloaded, and at that point this event will be raised.
        /// </remarks>
        /// </summary>
        internal event EventHandler<InAppPurchaseProductIdentifierEventArgs> ProductPurchasedOrRestored;
        internal void OnProductPurchasedOrRestored(InAppPurchaseProductIdentifierEventArgs e) {
            var handler = ProductPurchasedOrRestored;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Occurs when an unrestored purchase fails or the user cancels a purchase.
        /// </summary>
        internal event EventHandler<InAppPurchaseFailedOrUserCanceledEventArgs> PurchaseFailedOrUserCanceled;
        internal void OnPurchaseFailedOrUserCanceled(InAppPurchaseFailedOrUserCanceledEventArgs e) {
            var handler = PurchaseFailedOrUserCanceled;
            if (handler != null)
                handler(this, e);
        }

        internal void OnWaitingOnContentDownload(InAppPurchaseWaitingOnContentEventArgs e) {
            var handler = WaitingOnContentDownload;
            if (handler != null)
                handler(this, e);
        }
        /// <summary>
        /// Occurs when the purchase requires parental approval but approval is not immediate and the purchase cannot immediately commence.
        /// </summary>
        public event EventHandler PurchaseDeferred;
        protected void OnPurchaseDeferred(EventArgs e) {
            var handler = PurchaseDeferred;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Occurs after transactions are removed from the Payment Queue, usually the result of a restore transactions request to the App Store.
        /// Clients can use this change to update any user interface, such as disabling an option that should no longer be available.
        /// </summary>
        public event EventHandler<InAppPurchaseTransactionsEventArgs> RemovedPaymentTransactions;
        protected void OnRemovedPaymentTransactions(InAppPurchaseTransactionsEventArgs e) {
            var handler = RemovedPaymentTransactions;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Occurs when the content associated with a purchased product becomes available for downloading. 
        /// Clients will receive progress updates until the content is fully downloaded.
        /// </summary>
        internal event EventHandler<InAppPurchaseDownloadEventArgs> ProductContentDownloadUpdated;
        internal void OnProductContentDownloadUpdated(InAppPurchaseDownloadEventArgs e) {
            var handler = ProductContentDownloadUpdated;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Occurs to tell service providers to run a restore of all purchases so that downloadable content can be completed.
        /// <remarks>When the app store purchases a product and tells user it has previously been purchased, this event is triggered in order to run a restore
        /// and download the previously purchased downloadable content.</remarks>
        /// </summary>
        public event EventHandler<InAppPurchaseProductEventArgs> ProductContentDownloadRequiresRestoreOfAllProducts;
        protected void OnProductContentDownloadRequiresRestoreOfAllProducts(InAppPurchaseProductEventArgs e) {
            statusLog.TrackException(new Exception("Product Content Download Requires Restore Of All Products"), "Purchases");
            var handler = ProductContentDownloadRequiresRestoreOfAllProducts;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Occurs when content for product was not able to be downloaded.
        /// </summary>
        public event EventHandler<InAppPurchaseProductEventArgs> UnableToDownloadContent;
        protected void OnUnableToDownloadContent(InAppPurchaseProductEventArgs e) {
            statusLog.TrackException(new Exception("Unable to download content"), "Purchases");
            var handler = UnableToDownloadContent;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Called when a download (hosted content) has completed, but it could not be copied to the destination path.
        /// <remarks>This happens when the original download was in the background, and the download must be restarted from scratch.</remarks>
        /// </summary>
        public event EventHandler<InAppPurchaseProductErrorEventArgs> UnableToSaveDownloadedContent;
        protected void OnUnableToSaveDownloadedContent(InAppPurchaseProductErrorEventArgs e) {
            statusLog.TrackException(new Exception("Unable to save downloaded content"), "Purchases");
            var handler = UnableToSaveDownloadedContent;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// The iOS APNS guidelines specify that we cannot restore on cellular - App Store will take care of handling this, but
        /// sometimes we want to warn the user to connect to wifi.
        /// </summary>
        public event EventHandler RestorePreviousPurchasesCalledOnCellular;
        protected void OnRestorePreviousPurchasesCalledOnCellular(EventArgs e) {
            statusLog.TrackException(new Exception("Restore called on cellular"), "Purchases");
            var handler = RestorePreviousPurchasesCalledOnCellular;
            if (handler != null)
                handler(this, e);
        }
    }
}
