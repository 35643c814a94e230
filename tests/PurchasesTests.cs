/*
 * Runs the in-app purchase manager end to end against StoreKit's payment queue, whose static
 * Answer sets how the next payment ends once Buy is tapped on the confirmation screen. Each test
 * gets a fresh manager that the constructor launches the app for, hooks to the queue and fills
 * with the product catalogue. The helper buy starts a purchase, answers the confirmation and
 * drains the main thread, so its events have fired by the time it returns. Dispose detaches the
 * manager, finishes whatever transactions remain and puts Answer back to Failed, the outcome a
 * test sees when it sets none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Foundation;
using InAppReceiptVerification;
using StoreKit;
using UIKit;
using WelmeBex.Shared.InAppPurchasing;
using WelmeBex.Tests;
using WelmeBex.Utilities;
using Xunit;

public class PurchasesTests : ScreenTest
{
	/// <summary>
	/// Gives the manager somewhere to write: messages and exception texts are kept in order in
	/// Lines.
	/// </summary>
	class Log : IStatusLog
	{
		public readonly List<string> Lines = new List<string>();
		public void AddMessage(string message) => Lines.Add(message);
		public void LogError(Exception ex) => Lines.Add(ex.Message);
	}

	/// <summary>
	/// Product identifiers are the bundle identifier plus a make and year suffix; this one is what
	/// IsEnhancedDiagnosticPurchased("Ford", 2010) looks for.
	/// </summary>
	static readonly string Ford2010 = EnhancedDiagnosticProductHelper.BundleIdentifier + "diagfordint2010";
	readonly InAppPurchaseManager manager = new InAppPurchaseManager(new Log());

	public PurchasesTests()
	{
		UIApplication.Launch("BindingsTestDelegate");
		manager.RegisterTransactionObserver();
		EnhancedDiagnosticProductHelper.InitializeInAppProductIdentifiers(manager);
		// Drains work queued by the observer and by the catalogue setup, so the products are in
		// place before any test reads them.
		MainThread.RunPending();
	}

	public override void Dispose()
	{
		// The observer is removed first, so finishing the leftover transactions, such as the
		// deferred one, no longer reaches this manager.
		SKPaymentQueue.DefaultQueue.RemoveTransactionObserver(manager.transactionObserver);
		foreach (var t in SKPaymentQueue.DefaultQueue.Transactions)
			SKPaymentQueue.DefaultQueue.FinishTransaction(t);
		// Answer is static and outlives the test; UnpaidPaymentFailsAndUnlocksNothing sets none
		// and relies on this Failed.
		SKPaymentQueue.Answer = SKPaymentTransactionState.Failed;
		MainThread.RunPending();
		base.Dispose();
	}

	InAppPurchaseFailedOrUserCanceledEventArgs buy(string productIdentifier)
	{
		InAppPurchaseFailedOrUserCanceledEventArgs failure = null;
		// Stays null unless the purchase fails or is cancelled, so a null return means no failure
		// was reported.
		manager.PurchaseFailedOrUserCanceled += (s, e) => failure = e;
		manager.PurchaseProduct(productIdentifier);
		// The manager stays busy from the request until the confirmation is answered.
		Assert.True(manager.IsBusy);
		Tap("Buy");
		MainThread.RunPending();
		return failure;
	}

	[Fact]
	public void CatalogueGivesTheStoreEveryCategoryWithItsProductsAndPrices()
	{
		var categories = manager.AvailableProductCategories;
		// Categories come in this fixed order, not sorted by name.
		Assert.Equal(new[] { "Ford", "GM", "Mazda", "Toyota", "Nissan" }, categories.Select(c => c.Identifiers.Name));
		Assert.All(categories, c => Assert.Equal(10, c.Products.Count));
		// The fourth Ford product is the 2010 one.
		var product = categories[0].Products[3];
		Assert.Equal(Ford2010, product.ProductIdentifier);
		Assert.Equal("Ford Enhanced Diagnostics 2010", product.Title);
		Assert.Equal("$4.99", product.FormattedPrice);
	}

	[Fact]
	public void PaidPurchaseUnlocksItsProductAndCompletesItsTransaction()
	{
		SKPaymentQueue.Answer = SKPaymentTransactionState.Purchased;
		string purchased = null;
		manager.ProductPurchasedOrRestored += (s, e) => purchased = e.Purchase.ProductID;
		// Purchased makes buy return null, and ProductPurchasedOrRestored hands over the bought
		// identifier.
		Assert.Null(buy(Ford2010));
		Assert.Equal(Ford2010, purchased);
		Assert.True(manager.IsProductPurchased(Ford2010));
		Assert.True(EnhancedDiagnosticProductHelper.IsEnhancedDiagnosticPurchased("Ford", 2010));
		// Only the year bought is unlocked; 2011 of the same make stays locked.
		Assert.False(EnhancedDiagnosticProductHelper.IsEnhancedDiagnosticPurchased("Ford", 2011));
		// An empty queue shows that the purchased transaction was finished.
		Assert.Empty(SKPaymentQueue.DefaultQueue.Transactions);
	}

	[Fact]
	public void UnpaidPaymentFailsAndUnlocksNothing()
	{
		// No Answer is set, so the Failed left by Dispose applies.
		var failure = buy(Ford2010);
		Assert.False(failure.UserCanceled);
		Assert.Equal("The store took no payment.", failure.Error.LocalizedDescription);
		Assert.False(manager.IsProductPurchased(Ford2010));
		Assert.False(EnhancedDiagnosticProductHelper.IsEnhancedDiagnosticPurchased("Ford", 2010));
		Assert.Empty(SKPaymentQueue.DefaultQueue.Transactions);
		// A failed payment also ends the busy state.
		Assert.False(manager.IsBusy);
	}

	[Fact]
	public void DeferredPaymentWaitsUnfinishedAndUnlocksNothing()
	{
		SKPaymentQueue.Answer = SKPaymentTransactionState.Deferred;
		var deferred = false;
		manager.PurchaseDeferred += (s, e) => deferred = true;
		Assert.Null(buy(Ford2010));
		Assert.True(deferred);
		// A deferred payment is announced through PurchaseDeferred but left in the queue
		// unfinished; Dispose finishes it.
		Assert.Equal(SKPaymentTransactionState.Deferred, SKPaymentQueue.DefaultQueue.Transactions.Single().TransactionState);
		Assert.False(manager.IsProductPurchased(Ford2010));
	}

	[Fact]
	public void RestoreFindsNothingAndSaysSo()
	{
		InAppPurchaseErrorEventArgs nothing = null;
		// With nothing to restore, the manager reports through RestoreUserCancelled and not
		// RestoreFailed, whose handler fails the test.
		manager.RestoreUserCancelled += (s, e) => nothing = e;
		manager.RestoreFailed += (s, e) => Assert.Fail(e.Error.Message);
		manager.RestorePreviousPurchases();
		MainThread.RunPending();
		Assert.Equal(InAppPurchaseErrorType.UserCancelled, nothing.ErrorType);
		Assert.False(manager.IsProductPurchased(Ford2010));
	}

	[Fact]
	public void ReceiptVerificationReportsThatThereIsNoReceipt()
	{
		// The fresh home folder has no receipt file, so the status stays Unknown.
		InAppPurchaseReceiptHelper.Instance.VerifyReceipt();
		Assert.Equal(InAppPurchaseReceiptStatus.Unknown, InAppPurchaseReceiptHelper.Instance.ReceiptStatus);
		Assert.False(InAppPurchaseReceiptHelper.Instance.IsReceiptValid);
	}

	[Fact]
	public void ReceiptOfAnotherBundleFailsTheBundleCheck()
	{
		Directory.CreateDirectory(Path.GetDirectoryName(InAppReceiptVerifierAndParser.ReceiptPath));
		File.WriteAllText(InAppReceiptVerifierAndParser.ReceiptPath,
			"{\"bundle_id\":\"com.other.app\",\"application_version\":\"1.0\",\"in_app\":[{\"product_id\":\"" + Ford2010 + "\",\"quantity\":\"1\"}]}");
		// Letting the signature check pass means the receipt reaches SignatureValid and is refused
		// only by its foreign bundle_id; finally removes the file and the switch so no later test
		// sees either.
		InAppReceiptVerifierAndParser.AcceptsSignatures = true;
		try { InAppPurchaseReceiptHelper.Instance.VerifyReceipt(); }
		finally { File.Delete(InAppReceiptVerifierAndParser.ReceiptPath); InAppReceiptVerifierAndParser.AcceptsSignatures = false; }
		Assert.Equal(InAppPurchaseReceiptStatus.SignatureValid, InAppPurchaseReceiptHelper.Instance.ReceiptStatus);
		Assert.False(InAppPurchaseReceiptHelper.Instance.IsReceiptValid);
		// A refused receipt restores none of its in_app entries.
		Assert.Empty(InAppPurchaseReceiptHelper.Instance.RestoredPurchases);
	}
}
