/*
 * Groups product metadata under a name and description, with an optional restrictions text. All
 * four values are plain fields with setters, so callers may change them after construction.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace WelmeBex.Shared.InAppPurchasing
{
	internal class InAppProductMetadataCategory
	{
		#region Fields

		string name;
		string description;
		List<InAppProductMetadata> products;
		string restrictions;

		#endregion

		#region Constructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal InAppProductMetadataCategory()
		{
		}

		/// <summary>
		/// Leaves restrictions null. EnhancedDiagnosticProductHelper builds every category this way
		/// and sets Restrictions later only when the purchase status is "metric".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal InAppProductMetadataCategory(string name, string description, List<InAppProductMetadata> products)
			: this(name, description, products, null)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal InAppProductMetadataCategory(string name, string description, List<InAppProductMetadata> products, string restrictions)
		{
			this.name = name;
			this.description = description;
			this.products = products;
			this.restrictions = restrictions;
		}

		#endregion

		#region Properties

		internal string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		internal string Description
		{
			get { return this.description; }
			set { this.description = value; }
		}

		internal List<InAppProductMetadata> Products
		{
			get { return this.products; }
			set { this.products = value; }
		}

		/// <summary>
		/// This value is read again on each inventory update, so a value set here goes out with the
		/// next query.
		/// </summary>
		internal string Restrictions
		{
			get { return this.restrictions; }
			set { this.restrictions = value; }
		}

		#endregion
	}
}
