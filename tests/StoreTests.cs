using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using StoreKit;
using UIKit;
using WelmeBex.Shared.InAppPurchasing;
using Xunit;

namespace WelmeBex.Tests
{
	public class StoreTests : ScreenTest
	{
		static readonly string Ford2011 = EnhancedDiagnosticProductHelper.BundleIdentifier + "diagfordint2011";

		/// <summary>
		/// Help's purchase text opens the subscription screen with the store's categories.
		/// </summary>
		void openStore()
		{
			Start();
			AcceptStartupPrompts();
			Tap("Help & Support");
			Tap("This Product uses iAP Receipts");
			Assert.True(Screen.WaitFor(s => s.Contains("] Ford\n")), Screen.Text);
		}

		[Fact]
		public void StoreListsPricesAndAnUnpaidBuyFailsUnlockingNothing()
		{
			openStore();
			Tap("Ford");
			Assert.Contains("] Ford Enhanced Diagnostics 2011: $4.99", Screen.Text);
			Tap("Ford Enhanced Diagnostics 2011");
			Tap("$4.99");
			Assert.Contains("** Confirm Your In-App Purchase **", Screen.Text);
			Tap("Buy");
			Assert.True(Screen.WaitFor(s => s.Contains("** Purchase Error **") && s.Contains("The store took no payment.")), Screen.Text);
			Tap("OK");
			Assert.Contains("] $4.99", Screen.Text);
			Assert.False(InAppPurchaseManager.Current.IsProductPurchased(Ford2011));
			Assert.False(EnhancedDiagnosticProductHelper.IsEnhancedDiagnosticPurchased("Ford", 2011));
			Assert.Empty(SKPaymentQueue.DefaultQueue.Transactions);
		}

		/// <summary>
		/// Cancel on the store's sheet is the user's own: no error, the price again, nothing bought.
		/// </summary>
		[Fact]
		public void CancelWhilePurchasingEndsThePaymentWithoutAnError()
		{
			openStore();
			Tap("Ford");
			Tap("Ford Enhanced Diagnostics 2011");
			Tap("$4.99");
			Tap("Cancel");
			Assert.True(Screen.WaitFor(s => s.Contains("] $4.99") && !s.Contains("Confirm Your In-App Purchase")), Screen.Text);
			Assert.DoesNotContain("Purchase Error", Screen.Text);
			Assert.False(InAppPurchaseManager.Current.IsProductPurchased(Ford2011));
			Assert.Empty(SKPaymentQueue.DefaultQueue.Transactions);
		}

		/// <summary>
		/// A receipt written by hand, right in all but the store's signature, is refused.
		/// </summary>
		[Fact]
		public void RestoreRefusesAHandWrittenReceiptAndReportsNothingToRestore()
		{
			var receipt = InAppReceiptVerification.InAppReceiptVerifierAndParser.ReceiptPath;
			Directory.CreateDirectory(Path.GetDirectoryName(receipt));
			File.WriteAllText(receipt, "{\"bundle_id\":\"" + InAppPurchaseReceiptHelper.BundleIdentifier + "\",\"application_version\":\"1.0\",\"sha1_hash\":\""
				+ Convert.ToBase64String(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))) + "\",\"in_app\":[{\"product_id\":\"" + Ford2011 + "\",\"quantity\":\"1\"}]}");
			try
			{
				openStore();
				Tap("Restore Purchases");
				Assert.True(Screen.WaitFor(s => s.Contains("There were no purchases to restore.")), Screen.Text);
			}
			finally { File.Delete(receipt); }
			Assert.False(InAppPurchaseManager.Current.IsProductPurchased(Ford2011));
			Assert.False(EnhancedDiagnosticProductHelper.IsEnhancedDiagnosticPurchased("Ford", 2011));
		}

		[Fact]
		public void SubscriptionScreenShowsTheFullVersionUnsubscribed()
		{
			openStore();
			Assert.Contains("] Auto Renew Subscription: Disabled", Screen.Text);
			Assert.Equal(IAPPurchaseState.NotPurchased, InAppPurchaseManager.Current.GetPurchasedFeatures().FullVersion);
		}

		[Fact]
		public void ProductListHasTheRestoreRowUnderItsHeaderAndItRestoresNothing()
		{
			openStore();
			Tap("Ford");
			Assert.Matches(@"\] Ford Enhanced Diagnostics 2016: \$4\.99\nIn App Purchase Table RestoreButtonTitleForHeader\n\[\d+\] Restore Purchases\n", Screen.Text);
			// Back from a product's detail, the list hears the restore's answer again.
			Tap("Ford Enhanced Diagnostics 2011");
			Screen.Do("back");
			Tap("Restore Purchases");
			Assert.True(Screen.WaitFor(s => s.Contains("There were no purchases to restore.")), Screen.Text);
		}

		/// <summary>
		/// Paid, a product with hosted content is downloaded: its row shows the progress, its detail the percentage
		/// until it ends Purchased.
		/// </summary>
		[Fact]
		public void APaidProductWithHostedContentShowsItsDownloadUntilPurchased()
		{
			SKPaymentQueue.Answer = SKPaymentTransactionState.Purchased;
			try
			{
				openStore();
				Tap("Toyota");
				InAppPurchaseManager.Current.PurchaseProduct(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagtoyotaint2011");
				Assert.Matches(@"\] Toyota Enhanced Diagnostics 2011: \$4\.99\n +progress: 0 ?%\n +3 MB\n", Tap("Buy"));
				// Not yet purchased while its content downloads: the detail's button offers the download or shows its progress.
				var detail = Tap("Toyota Enhanced Diagnostics 2011");
				Assert.DoesNotContain("$4.99", detail);
				Assert.Matches(@"\n\[\d+\] (Download|\d+%  Downloading)\n", detail);
				Assert.True(Screen.WaitFor(s => s.Contains("%  Downloading")), Screen.Text);
				Assert.True(Screen.WaitFor(s => s.Contains("\nPurchased\n") && !s.Contains("Downloading")), Screen.Text);
				// The list of another category, open when the next download ends, stays as it is, and tells the
				// finished purchase as no removed one.
				Screen.Do("back");
				InAppPurchaseManager.Current.PurchaseProduct(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagtoyotaint2012");
				Tap("Buy");
				Assert.True(Screen.WaitFor(s => Regex.IsMatch(s, @"\] Toyota Enhanced Diagnostics 2012: \$4\.99\n +progress: [1-9]")), Screen.Text);
				Screen.Do("back");
				Tap("Ford");
				Assert.True(Screen.WaitFor(s => SKPaymentQueue.DefaultQueue.Transactions.Length == 0), Screen.Text);
				Assert.DoesNotContain("Purchase Removed", Screen.Text);
				Assert.Contains("] Ford Enhanced Diagnostics 2011: $4.99", Screen.Text);
			}
			finally { SKPaymentQueue.Answer = SKPaymentTransactionState.Failed; }
			Assert.True(EnhancedDiagnosticProductHelper.IsEnhancedDiagnosticPurchased("Toyota", 2011));
			Assert.Empty(SKPaymentQueue.DefaultQueue.Transactions);
		}
	}
}
