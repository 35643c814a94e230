/*
 * Holds the static catalogue of enhanced-diagnostic in-app products, with one category per make
 * and one product per model year, and turns it into the identifier categories that the purchase
 * manager queries the store with. InitializeInAppProductIdentifiers must run first. Until it sets
 * ProductMetadataCategories, both update paths send nothing and IsEnhancedDiagnosticPurchased
 * answers false. UpdateInAppPurchaseContentOrNotifyUser queries again only when the Bluetooth OBD
 * connection id differs from the one it last recorded in LastWarnedConnectionId. Purchase checks
 * match a make name and year against each product, then ask InAppPurchaseManager.Current whether
 * that identifier is owned.
 */
using System.Collections.Generic;
using System.Linq;

using System.Runtime.CompilerServices;

namespace WelmeBex.Shared.InAppPurchasing
{
	/// <summary>
	/// Helps developers integrate Enhanced Diagnostic product functionality into their applications.
	/// </summary>
	internal class EnhancedDiagnosticProductHelper
	{
		#region Fields

		/// <summary>
		/// Make names that products list as manufacturers. Ford, Toyota and Nissan products list
		/// both the single name and the colon-joined one, so a lookup with either string matches.
		/// Lookups compare whole strings, so "Lincoln" on its own matches none of them.
		/// </summary>
		static readonly string FordName = "Ford";
		static readonly string FordLincolnMercuryName = "Ford:Lincoln:Mercury";
		static readonly string MazdaName = "Mazda";
		static readonly string ToyotaName = "Toyota";
		static readonly string ToyotaLexusScionName = "Toyota:Lexus:Scion";
		static readonly string NissanName = "Nissan";
		static readonly string NissanInfinitiName = "Nissan:Infiniti";

		/// <summary>
		/// The only name GM products list. Unlike the other make names, it is internal.
		/// </summary>
		internal static readonly string GMName = "GM";

		/// <summary>
		/// Every product identifier starts with this prefix. The trailing dot makes
		/// "diagfordint2007" become "com.obrelia.ObdFusion.diagfordint2007". These identifiers
		/// must match the store's identifiers exactly.
		/// </summary>
		internal static readonly string BundleIdentifier = "com.obrelia.ObdFusion.";

		/// <summary>
		/// Used to ensure that only one thread at a time rewrites the product diagnostic file.
		/// </summary>
		static object StartEndDiagnosticFileUpdateSyncLock = new object();

		/// <summary>
		/// The shared catalogue. It is null until InitializeInAppProductIdentifiers runs, and each
		/// later call replaces it whole. Every other method here reads it.
		/// </summary>
		static List<InAppProductMetadataCategory> ProductMetadataCategories;

		/// <summary>
		/// Connection id for which content was last queried again. It starts at 0, so a controller
		/// whose ConnectionId is still 0 triggers no query until the id changes.
		/// </summary>
		static int LastWarnedConnectionId;

		#endregion

		#region Static Functions

		/// <summary>
		/// Builds 5 categories of 10 products each, for model years 2007 to 2016, which gives 50
		/// identifiers. It stores them in ProductMetadataCategories and sends them to the given
		/// manager in one query. For example, the Ford 2007 entry gets BundleIdentifier plus
		/// "diagfordint2007". Calling it again builds fresh categories, so earlier Restrictions
		/// values are dropped and come back only through the status check below.
		/// </summary>
		internal static void InitializeInAppProductIdentifiers(InAppPurchaseManager helper)
		{
			// Each category uses the three-argument constructor, so Restrictions starts null. The
			// descriptions come from Ham.Shared.iOS.ID_1 to ID_5 as they stand.
			ProductMetadataCategories = new List<InAppProductMetadataCategory>()
				{
					new InAppProductMetadataCategory(FordName, Ham.Shared.iOS.ID_1, 
						new List<InAppProductMetadata>()
						{
							new FordInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagfordint2007", 2007, new string[] { FordName, FordLincolnMercuryName }),
							new FordInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagfordint2008", 2008, new string[] { FordName, FordLincolnMercuryName }),
							new FordInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagfordint2009", 2009, new string[] { FordName, FordLincolnMercuryName }),
							new FordInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagfordint2010", 2010, new string[] { FordName, FordLincolnMercuryName }),
							new FordInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagfordint2011", 2011, new string[] { FordName, FordLincolnMercuryName }),
							new FordInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagfordint2012", 2012, new string[] { FordName, FordLincolnMercuryName }),
							new FordInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagfordint2013", 2013, new string[] { FordName, FordLincolnMercuryName }),
							new FordInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagfordint2014", 2014, new string[] { FordName, FordLincolnMercuryName }),
							new FordInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagfordint2015", 2015, new string[] { FordName, FordLincolnMercuryName }),
							new FordInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagfordint2016", 2016, new string[] { FordName, FordLincolnMercuryName })
						}),
					new InAppProductMetadataCategory(GMName, Ham.Shared.iOS.ID_2, 
						new List<InAppProductMetadata>()
						{
							new InAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diaggmint2007", 2007, new string[] { GMName }),
							new InAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diaggmint2008", 2008, new string[] { GMName }),
							new InAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diaggmint2009", 2009, new string[] { GMName }),
							new InAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diaggmint2010", 2010, new string[] { GMName }),
							new InAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diaggmint2011", 2011, new string[] { GMName }),
							new InAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diaggmint2012", 2012, new string[] { GMName }),
							new InAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diaggmint2013", 2013, new string[] { GMName }),
							new InAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diaggmint2014", 2014, new string[] { GMName }),
							new InAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diaggmint2015", 2015, new string[] { GMName }),
							new InAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diaggmint2016", 2016, new string[] { GMName })
						}),
					new InAppProductMetadataCategory(MazdaName, Ham.Shared.iOS.ID_3, 
						new List<InAppProductMetadata>()
						{
							new MazdaInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagmazdaint2007", 2007, new string[] { MazdaName }),
							new MazdaInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagmazdaint2008", 2008, new string[] { MazdaName }),
							new MazdaInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagmazdaint2009", 2009, new string[] { MazdaName }),
							new MazdaInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagmazdaint2010", 2010, new string[] { MazdaName }),
							new MazdaInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagmazdaint2011", 2011, new string[] { MazdaName }),
							new MazdaInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagmazdaint2012", 2012, new string[] { MazdaName }),
							new MazdaInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagmazdaint2013", 2013, new string[] { MazdaName }),
							new MazdaInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagmazdaint2014", 2014, new string[] { MazdaName }),
							new MazdaInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagmazdaint2015", 2015, new string[] { MazdaName }),
							new MazdaInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagmazdaint2016", 2016, new string[] { MazdaName })
						}),
					new InAppProductMetadataCategory(ToyotaName, Ham.Shared.iOS.ID_4, 
						new List<InAppProductMetadata>()
						{
							new ToyotaInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagtoyotaint2007", 2007, new string[] { ToyotaName, ToyotaLexusScionName } ),
							new ToyotaInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagtoyotaint2008", 2008, new string[] { ToyotaName, ToyotaLexusScionName } ),
							new ToyotaInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagtoyotaint2009", 2009, new string[] { ToyotaName, ToyotaLexusScionName } ),
							new ToyotaInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagtoyotaint2010", 2010, new string[] { ToyotaName, ToyotaLexusScionName } ),
							new ToyotaInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagtoyotaint2011", 2011, new string[] { ToyotaName, ToyotaLexusScionName } ),
							new ToyotaInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagtoyotaint2012", 2012, new string[] { ToyotaName, ToyotaLexusScionName } ),
							new ToyotaInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagtoyotaint2013", 2013, new string[] { ToyotaName, ToyotaLexusScionName } ),
							new ToyotaInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagtoyotaint2014", 2014, new string[] { ToyotaName, ToyotaLexusScionName } ),
							new ToyotaInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagtoyotaint2015", 2015, new string[] { ToyotaName, ToyotaLexusScionName } ),
							new ToyotaInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagtoyotaint2016", 2016, new string[] { ToyotaName, ToyotaLexusScionName } )
						}),
					new InAppProductMetadataCategory(NissanName, Ham.Shared.iOS.ID_5, 
						new List<InAppProductMetadata>()
						{
							new NissanInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagnissint2007", 2007, new string[] { NissanName, NissanInfinitiName } ),
							new NissanInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagnissint2008", 2008, new string[] { NissanName, NissanInfinitiName } ),
							new NissanInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagnissint2009", 2009, new string[] { NissanName, NissanInfinitiName } ),
							new NissanInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagnissint2010", 2010, new string[] { NissanName, NissanInfinitiName } ),
							new NissanInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagnissint2011", 2011, new string[] { NissanName, NissanInfinitiName } ),
							new NissanInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagnissint2012", 2012, new string[] { NissanName, NissanInfinitiName } ),
							new NissanInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagnissint2013", 2013, new string[] { NissanName, NissanInfinitiName } ),
							new NissanInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagnissint2014", 2014, new string[] { NissanName, NissanInfinitiName } ),
							new NissanInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagnissint2015", 2015, new string[] { NissanName, NissanInfinitiName } ),
							new NissanInAppProductMetadata(EnhancedDiagnosticProductHelper.BundleIdentifier + "diagnissint2016", 2016, new string[] { NissanName, NissanInfinitiName } )
						})
				};

			// Collects one identifier category per metadata category, in the same Ford, GM, Mazda,
			// Toyota, Nissan order.
			List<InAppProductIdentifierCategory> identifierCategories = new List<InAppProductIdentifierCategory>();
			foreach (InAppProductMetadataCategory metadataCategory in ProductMetadataCategories)
			{
				// The status is read again for every category, so while it holds steady either all
				// five categories get a restrictions text or none do.
				if (Ham.Shared.InstanceOf.Controller.LockedFeatures.InAppPurchaseStatus == "metric")
				{
					// Formats NumberOfFreeEnhancedDiagnosticCategories into the format string
					// Ham.Shared.iOS.ID_168.
					metadataCategory.Restrictions = string.Format(Ham.Shared.iOS.ID_168, Ham.Shared.InstanceOf.Controller.NumberOfFreeEnhancedDiagnosticCategories);
				}

				// Only identifiers are passed on. Each category becomes a name, a description, a
				// fresh list of full product identifiers and the restrictions text, so year and
				// manufacturer data stay in the catalogue.
				identifierCategories.Add(new InAppProductIdentifierCategory(metadataCategory.Name, metadataCategory.Description,
					metadataCategory.Products.Select(metadata => metadata.Identifier).ToList<string>(),
					metadataCategory.Restrictions));
			}
			// The store is asked once, for all the categories together.
			helper.QueryInventory(identifierCategories);
		}

		/// <summary>
		/// Queries again every time, without the connection-id check of
		/// UpdateInAppPurchaseContentOrNotifyUser.
		/// </summary>
		internal static void UpdateInAppPurchaseContent()
		{
			EnhancedDiagnosticProductHelper.UpdateInAppPurchaseContentWithNoCheck();
		}

		/// <summary>
		/// Rebuilds the same category list as initialization, using whatever Restrictions each
		/// category currently holds, and asks the store for all of it again.
		/// </summary>
		static void UpdateInAppPurchaseContentWithNoCheck()
		{
			// Before initialization there is nothing to send, so the call does nothing rather than
			// dereference a null list.
			if (EnhancedDiagnosticProductHelper.ProductMetadataCategories == null)
			{
				return;
			}
			List<InAppProductIdentifierCategory> identifierCategories = new List<InAppProductIdentifierCategory>();
			// Same projection as initialization, but the metric status is not checked again: each
			// category sends the Restrictions it already holds.
			foreach (InAppProductMetadataCategory metadataCategory in ProductMetadataCategories)
			{
				identifierCategories.Add(new InAppProductIdentifierCategory(metadataCategory.Name, metadataCategory.Description, 
					metadataCategory.Products.Select(metadata => metadata.Identifier).ToList<string>(),
					metadataCategory.Restrictions));
			}
			// Goes through the static InAppPurchaseManager.Current, not the manager instance
			// handed to initialization.
			InAppPurchaseManager.Current.QueryInventory(identifierCategories);
		}

		/// <summary>
		/// Queries only when a Bluetooth OBD controller and the shared helper instance both exist
		/// and the controller's ConnectionId differs from LastWarnedConnectionId. The &amp;&amp;
		/// chain stops at the first null, so ConnectionId is never read from a null controller.
		/// Example: with 0 recorded, connection 3 queries and records 3. Another call on connection
		/// 3 does nothing, and a new connection 4 queries again.
		/// </summary>
		internal static void UpdateInAppPurchaseContentOrNotifyUser()
		{
			if (
				Ham.Shared.iOS.Instance.BluetoothObdController != null
				&& Ham.Shared.iOS.Instance.EnhancedDiagnosticProductHelper != null
				&& Ham.Shared.iOS.Instance.BluetoothObdController.ConnectionId != EnhancedDiagnosticProductHelper.LastWarnedConnectionId
			)
			{
				// The id is recorded before querying, so the same connection is not tried again
				// even if the catalogue is still null or the query throws.
				EnhancedDiagnosticProductHelper.LastWarnedConnectionId = Ham.Shared.iOS.Instance.BluetoothObdController.ConnectionId;
				EnhancedDiagnosticProductHelper.UpdateInAppPurchaseContentWithNoCheck();
			}
		}

		/// <summary>
		/// True when the enhanced diagnostics of this make and model year are purchased. Nothing is
		/// unlocked before the catalogue is initialised, nor until the store completes a purchase
		/// or restore of the product.
		/// </summary>
		internal static bool IsEnhancedDiagnosticPurchased(string manufacturer, int year)
		{
			// Flattens all categories and stops at the first product whose Year equals year, whose
			// Manufacturers holds manufacturer exactly, and which the manager reports as
			// purchased. Example: ("Toyota:Lexus:Scion", 2012) matches the diagtoyotaint2012
			// product. Any year outside 2007 to 2016, or a make spelled differently, returns
			// false.
			return ProductMetadataCategories != null && InAppPurchaseManager.Current != null
				&& ProductMetadataCategories.SelectMany(category => category.Products).Any(metadata => metadata.Year == year
					&& metadata.Manufacturers.Contains(manufacturer) && InAppPurchaseManager.Current.IsProductPurchased(metadata.Identifier));
		}

		#endregion
	}
}
