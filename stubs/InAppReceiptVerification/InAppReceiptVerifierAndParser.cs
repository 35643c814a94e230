// Stand-in for the App Store receipt verifier and parser library: it checks the receipt file step by step and lists its purchases.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Foundation;

namespace InAppReceiptVerification
{
	/// <summary>How far a receipt got: each value is one more check passed.</summary>
	public enum InAppReceiptStatus { Unknown, ReceiptExists, SignatureValid, BundleIdentifierValid, BundleVersionValid, Sha1HashValid }

	/// <summary>
	/// Reads the receipt at StoreKit/receipt in the bundle, as the App Store leaves it. Here a receipt is unsigned JSON
	/// with Apple's field names (bundle_id, application_version, sha1_hash in base 64, in_app). The store here signs
	/// nothing, so every receipt's signature is refused unless a test accepts signatures. The hash is the SHA-1 of this
	/// device's identifier.
	/// </summary>
	public class InAppReceiptVerifierAndParser
	{
		readonly string bundleIdentifier;
		readonly string[] bundleVersions;
		readonly string assemblyVersion;

		public InAppReceiptVerifierAndParser(string bundleIdentifier, string[] bundleVersions, string assemblyVersion)
		{
			this.bundleIdentifier = bundleIdentifier;
			this.bundleVersions = bundleVersions;
			this.assemblyVersion = assemblyVersion;
		}

		/// <summary>Whether a receipt that parses counts as signed by the store: only a test sets it.</summary>
		public static bool AcceptsSignatures;

		public static string ReceiptPath => Path.Combine(NSBundle.MainBundle.BundlePath, "StoreKit", "receipt");
		public InAppReceiptStatus Status { get; private set; }
		public List<Parser.InAppPurchase> InAppPurchases { get; private set; }
		public string DeviceIdentifier => Environment.MachineName;
		public byte[] GUIDHashInReceipt { get; private set; }

		public byte[] ComputeSHA1HashOfString(string s) => SHA1.HashData(Encoding.UTF8.GetBytes(s));

		/// <summary>Stops at the first check that fails; the purchases are listed only when all pass.</summary>
		public void Verify()
		{
			Status = InAppReceiptStatus.Unknown;
			InAppPurchases = null;
			if (!File.Exists(ReceiptPath)) return;
			Status = InAppReceiptStatus.ReceiptExists;
			JsonElement receipt;
			try { receipt = JsonDocument.Parse(File.ReadAllText(ReceiptPath)).RootElement; }
			catch (JsonException) { return; }
			if (!AcceptsSignatures) return;
			Status = InAppReceiptStatus.SignatureValid;
			if (text(receipt, "bundle_id") != bundleIdentifier) return;
			Status = InAppReceiptStatus.BundleIdentifierValid;
			var version = text(receipt, "application_version");
			if (!bundleVersions.Contains(version) && version != assemblyVersion) return;
			Status = InAppReceiptStatus.BundleVersionValid;
			GUIDHashInReceipt = Convert.FromBase64String(text(receipt, "sha1_hash") ?? "");
			if (!GUIDHashInReceipt.SequenceEqual(ComputeSHA1HashOfString(DeviceIdentifier))) return;
			Status = InAppReceiptStatus.Sha1HashValid;
			InAppPurchases = receipt.TryGetProperty("in_app", out var list) ? list.EnumerateArray().Select(p => new Parser.InAppPurchase
			{
				ProductIdentifier = text(p, "product_id"),
				TransactionIdentifier = text(p, "transaction_id"),
				OriginalTransactionIdentifier = text(p, "original_transaction_id"),
				PurchaseDate = date(p, "purchase_date"),
				OriginalPurchaseDate = date(p, "original_purchase_date"),
				ExpiresDate = date(p, "expires_date"),
				QuantityPurchased = int.TryParse(text(p, "quantity"), out var q) ? q : 0,
				WebOrderLineItemId = text(p, "web_order_line_item_id"),
				IsTrialPeriod = text(p, "is_trial_period") == "true",
				IsInIntroOfferPeriod = text(p, "is_in_intro_offer_period") == "true",
				SubscriptionExpirationIntent = text(p, "expiration_intent"),
				AppItemId = text(receipt, "app_item_id"),
				ExternalVersionId = text(receipt, "version_external_identifier"),
			}).ToList() : new List<Parser.InAppPurchase>();
		}

		static string text(JsonElement e, string name) => e.TryGetProperty(name, out var v) ? (v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText()) : null;
		static DateTime? date(JsonElement e, string name) => DateTime.TryParse(text(e, name), null, System.Globalization.DateTimeStyles.AdjustToUniversal, out var d) ? d : (DateTime?)null;
	}

	public static class Parser
	{
		public class InAppPurchase
		{
			public string ProductIdentifier { get; set; }
			public string TransactionIdentifier { get; set; }
			public string OriginalTransactionIdentifier { get; set; }
			public DateTime? PurchaseDate { get; set; }
			public DateTime? OriginalPurchaseDate { get; set; }
			public DateTime? ExpiresDate { get; set; }
			public string AppItemId { get; set; }
			public int QuantityPurchased { get; set; }
			public string ExternalVersionId { get; set; }
			public string WebOrderLineItemId { get; set; }
			public bool IsTrialPeriod { get; set; }
			public bool IsInIntroOfferPeriod { get; set; }
			public string SubscriptionExpirationIntent { get; set; }
		}
	}
}
