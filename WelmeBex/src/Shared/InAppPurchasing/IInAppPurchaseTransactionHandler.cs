/*
 * Receives StoreKit payment outcomes: transactions that are waiting on content, completed, failed,
 * deferred or removed, along with download saves and progress and the results of restores. It also
 * finds or creates products by identifier, completes transactions that have no download, and
 * exposes the payment queue it works with.
 */
using Foundation;

namespace WelmeBex.Shared.InAppPurchasing
{
	interface IInAppPurchaseTransactionHandler
    {
		void OnTransactionWaitingOnContent(StoreKit.SKPaymentTransaction transaction, bool isOnCellular);
        void OnTransactionCompleted(StoreKit.SKPaymentTransaction transaction);
        void OnTransactionFailed(StoreKit.SKPaymentTransaction transaction);
        void OnTransactionDeferred(StoreKit.SKPaymentTransaction transaction);
		void OnSaveDownload(InAppDownload download);
		void OnDownloadUpdated(InAppDownload download);
		void OnUnableToDownloadContent(InAppProduct product);
		void OnRestoreCompletedTransactionsFailedWithError(NSError error);
		void OnRestoredCompletedTransactionsFinishedSuccessfully();
		void OnRemovedTransactions(StoreKit.SKPaymentTransaction[] transactions);
        InAppProduct FindOrCreateNewProduct(string productIdentifier);
        void CompleteTransactionWithoutDownload(StoreKit.SKPaymentTransaction transaction);
        StoreKit.SKPaymentQueue DefaultQueue { get; }
    }
}
