// Stand-in for StoreKit's payment queue: it takes no payment (the user confirms a payment on its sheet and it ends Failed, restore finds nothing, so no hosted content comes); only a test may set another answer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Foundation;
using UIKit;

namespace StoreKit
{
	public enum SKPaymentTransactionState { Purchasing, Purchased, Failed, Restored, Deferred }
	public enum SKDownloadState { Waiting, Active, Paused, Finished, Failed, Cancelled }

	public class SKPayment : NSObject
	{
		public string ProductIdentifier { get; private set; }
		public nint Quantity { get; private set; }
		internal long HostedContentLength { get; private set; }
		public static SKPayment CreateFrom(SKProduct product) => new SKPayment { ProductIdentifier = product.ProductIdentifier, Quantity = 1, HostedContentLength = product.HostedContentLength };
	}

	public class SKPaymentTransaction : NSObject
	{
		public SKPayment Payment { get; internal set; }
		public SKPaymentTransactionState TransactionState { get; internal set; }
		public SKPaymentTransaction OriginalTransaction { get; internal set; }
		public SKDownload[] Downloads { get; internal set; } = new SKDownload[0];
		public NSError Error { get; internal set; }
		public string TransactionIdentifier { get; internal set; }
		public NSDate TransactionDate { get; internal set; }
	}

	public class SKDownload : NSObject
	{
		public SKDownloadState DownloadState { get; internal set; }
		public SKPaymentTransaction Transaction { get; internal set; }
		public string ContentIdentifier { get; internal set; }
		public string ContentVersion { get; internal set; }
		public NSUrl ContentUrl { get; internal set; }
		public long ContentLength { get; internal set; }
		public float Progress { get; internal set; }
	}

	public class SKPaymentTransactionObserver : NSObject
	{
		public virtual void UpdatedTransactions(SKPaymentQueue queue, SKPaymentTransaction[] transactions) { }
		public virtual void RemovedTransactions(SKPaymentQueue queue, SKPaymentTransaction[] transactions) { }
		public virtual void UpdatedDownloads(SKPaymentQueue queue, SKDownload[] downloads) { }
		public virtual void RestoreCompletedTransactionsFinished(SKPaymentQueue queue) { }
		public virtual void RestoreCompletedTransactionsFailedWithError(SKPaymentQueue queue, NSError error) { }
	}

	/// <summary>Keeps the transactions and tells its observers of each change through the main thread's queue.</summary>
	public class SKPaymentQueue : NSObject
	{
		public static SKPaymentQueue DefaultQueue { get; } = new SKPaymentQueue();
		public static bool CanMakePayments => true;

		/// <summary>How the store ends a payment that the user confirms: Failed, as the store is unpaid. Only tests set
		/// another state.</summary>
		public static SKPaymentTransactionState Answer = SKPaymentTransactionState.Failed;

		readonly List<SKPaymentTransactionObserver> observers = new List<SKPaymentTransactionObserver>();
		readonly List<SKPaymentTransaction> transactions = new List<SKPaymentTransaction>();

		public SKPaymentTransaction[] Transactions { get { lock (transactions) return transactions.ToArray(); } }

		public void AddTransactionObserver(SKPaymentTransactionObserver observer) { lock (observers) observers.Add(observer); }
		public void RemoveTransactionObserver(SKPaymentTransactionObserver observer) { lock (observers) observers.Remove(observer); }

		void notify(Action<SKPaymentTransactionObserver> call, Action before = null)
		{
			MainThread.Post(() =>
			{
				before?.Invoke();
				SKPaymentTransactionObserver[] all;
				lock (observers) all = observers.ToArray();
				foreach (var o in all) call(o);
			});
		}

		/// <summary>The store asks the user on its own sheet; Cancel ends the payment as the user's own cancel (error
		/// code 2), Buy as the store answers. A paid transaction of a product with hosted content carries its download.</summary>
		public void AddPayment(SKPayment payment)
		{
			var transaction = new SKPaymentTransaction { Payment = payment, TransactionState = SKPaymentTransactionState.Purchasing };
			lock (transactions) transactions.Add(transaction);
			MainThread.Post(() =>
			{
				var sheet = new UIAlertView("Confirm Your In-App Purchase", payment.ProductIdentifier, null, "Cancel", "Buy");
				sheet.Clicked += (s, e) => answer(transaction, e.ButtonIndex == sheet.CancelButtonIndex);
				sheet.Show();
			});
		}

		void answer(SKPaymentTransaction transaction, bool cancelled)
		{
			var state = cancelled ? SKPaymentTransactionState.Failed : Answer;
			notify(o => o.UpdatedTransactions(this, new[] { transaction }), () =>
			{
				transaction.TransactionState = state;
				if (state == SKPaymentTransactionState.Failed)
					transaction.Error = new NSError(new NSString("SKErrorDomain"), cancelled ? 2 : 0) { LocalizedDescription = cancelled ? "The payment was cancelled." : "The store took no payment." };
				if (state == SKPaymentTransactionState.Purchased)
				{
					transaction.TransactionIdentifier = Guid.NewGuid().ToString();
					transaction.TransactionDate = NSDate.Now;
					if (transaction.Payment.HostedContentLength > 0)
						transaction.Downloads = new[] { new SKDownload { Transaction = transaction, ContentIdentifier = transaction.Payment.ProductIdentifier, ContentVersion = "1.0", ContentLength = transaction.Payment.HostedContentLength } };
				}
			});
		}

		public void FinishTransaction(SKPaymentTransaction transaction)
		{
			if (transaction.TransactionState == SKPaymentTransactionState.Purchasing)
				throw new InvalidOperationException("Cannot finish a purchasing transaction");
			lock (transactions) if (!transactions.Remove(transaction)) return;
			notify(o => o.RemovedTransactions(this, new[] { transaction }));
		}

		/// <summary>The store holds no purchase to restore, so a restore only ends.</summary>
		public void RestoreCompletedTransactions() => notify(o => o.RestoreCompletedTransactionsFinished(this));

		public void StartDownloads(SKDownload[] downloads) => setDownloads(downloads, SKDownloadState.Active);
		public void ResumeDownloads(SKDownload[] downloads) => setDownloads(downloads, SKDownloadState.Active);
		public void PauseDownloads(SKDownload[] downloads) => setDownloads(downloads, SKDownloadState.Paused);

		void setDownloads(SKDownload[] downloads, SKDownloadState state)
		{
			foreach (var d in downloads) d.DownloadState = state;
			notify(o => o.UpdatedDownloads(this, downloads));
			if (state == SKDownloadState.Active) receive(downloads);
		}

		/// <summary>An active download receives a quarter of its content each half second, and ends Finished with all of it.</summary>
		void receive(SKDownload[] downloads) => Task.Delay(500).ContinueWith(_ => notify(o => o.UpdatedDownloads(this, downloads), () =>
		{
			foreach (var d in downloads.Where(d => d.DownloadState == SKDownloadState.Active))
				if ((d.Progress = Math.Min(1, d.Progress + 0.25f)) == 1) d.DownloadState = SKDownloadState.Finished;
			if (downloads.Any(d => d.DownloadState == SKDownloadState.Active)) receive(downloads);
		}));
	}
}
