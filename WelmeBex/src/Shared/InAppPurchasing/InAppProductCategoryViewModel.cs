/*
 * Holds one category for display: its name, its description, its products as both a list and a
 * string-keyed dictionary, and an optional restrictions text. The properties shown only assign
 * their fields, and HasRestrictions is the one value read back.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace WelmeBex.Shared.InAppPurchasing
{
	internal partial class InAppProductCategoryViewModel
	{
		#region Fields

		string name;
		string description;
		Dictionary<string, InAppProductViewModel> productsDictionary;
		List<InAppProductViewModel> products;
		string restrictions;

		#endregion

		#region Properties

		

		internal string Name
		{
			set { this.name = value; }
		}

		internal string Description
		{
			set { this.description = value; }
		}

		internal Dictionary<string, InAppProductViewModel> ProductsDictionary
		{
			set { this.productsDictionary = value; }
		}

		internal List<InAppProductViewModel> Products
		{
			set
			{
				this.products = value;
			}
		}

		internal string Restrictions
		{
			set { this.restrictions = value; }
		}

		/// <summary>
		/// True for any non-null text, even an empty string.
		/// </summary>
		internal bool HasRestrictions
		{
			get { return this.restrictions != null; }
		}

		#endregion
	}
}
