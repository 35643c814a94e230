// Stand-in for StoreKit's requests: products come from the store's own small catalogue below (some with hosted content); a receipt refresh finds no receipt to give.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Foundation;

namespace StoreKit
{
	/// <summary>A product on sale. Price stands for NSDecimalNumber and PriceLocale for NSLocale.</summary>
	public class SKProduct : NSObject
	{
		public string ProductIdentifier { get; internal set; }
		public string LocalizedTitle { get; internal set; }
		public string LocalizedDescription { get; internal set; }
		public decimal Price { get; internal set; }
		public CultureInfo PriceLocale { get; internal set; }
		internal long HostedContentLength { get; set; }
	}

	public class SKProductsResponse : NSObject
	{
		public SKProduct[] Products { get; internal set; }
		public string[] InvalidProducts { get; internal set; }
	}

	public class SKRequestDelegate : NSObject
	{
		public virtual void RequestFailed(SKRequest request, NSError error) { }
		public virtual void RequestFinished(SKRequest request) { }
	}

	public class SKProductsRequestDelegate : SKRequestDelegate
	{
		public virtual void ReceivedResponse(SKProductsRequest request, SKProductsResponse response) { }
	}

	public abstract class SKRequest : NSObject
	{
		bool cancelled;
		public SKRequestDelegate Delegate { get; set; }
		public void Cancel() => cancelled = true;

		/// <summary>The store answers later, on the main thread, unless the request was cancelled.</summary>
		public void Start() => MainThread.Post(() => { if (!cancelled) Answer(); });
		protected abstract void Answer();
	}

	public class SKProductsRequest : SKRequest
	{
		/// <summary>The store's catalogue: for each make, its enhanced-diagnostics product for each model year, by the
		/// last part of the product identifier (the app's own prefix comes before it), with title, price in US dollars and
		/// the size of its hosted content (none where 0).</summary>
		static readonly Dictionary<string, (string Title, decimal Price, long Content)> catalogue = new (string Key, string Make, decimal Price, long Content)[]
		{
			("diagfordint", "Ford", 4.99m, 0), ("diaggmint", "GM", 4.99m, 0), ("diagmazdaint", "Mazda", 3.99m, 0),
			("diagtoyotaint", "Toyota", 4.99m, 3145728), ("diagnissint", "Nissan", 3.99m, 2097152),
		}.SelectMany(m => Enumerable.Range(2007, 10).Select(year => (Key: m.Key + year, Title: m.Make + " Enhanced Diagnostics " + year, m.Price, m.Content)))
			.ToDictionary(p => p.Key, p => (p.Title, p.Price, p.Content));

		readonly string[] identifiers;

		public SKProductsRequest(NSSet productIdentifiers) { identifiers = productIdentifiers.Objects.Select(o => o.ToString()).ToArray(); }

		protected override void Answer()
		{
			var products = new List<SKProduct>();
			var invalid = new List<string>();
			foreach (var id in identifiers)
				if (catalogue.TryGetValue(id.Substring(id.LastIndexOf('.') + 1), out var p))
					products.Add(new SKProduct { ProductIdentifier = id, LocalizedTitle = p.Title, LocalizedDescription = "", Price = p.Price, PriceLocale = CultureInfo.GetCultureInfo("en-US"), HostedContentLength = p.Content });
				else
					invalid.Add(id);
			(Delegate as SKProductsRequestDelegate)?.ReceivedResponse(this, new SKProductsResponse { Products = products.ToArray(), InvalidProducts = invalid.ToArray() });
			Delegate?.RequestFinished(this);
		}
	}

	public class SKReceiptRefreshRequest : SKRequest
	{
		public SKReceiptRefreshRequest(NSDictionary receiptProperties) { }

		/// <summary>The store finishes the refresh; as nothing was bought, it writes no receipt.</summary>
		protected override void Answer() => Delegate?.RequestFinished(this);
	}
}
