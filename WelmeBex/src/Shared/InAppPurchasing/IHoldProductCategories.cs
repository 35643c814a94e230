/*
 * Contract for objects that get and replace a list of product identifier categories.
 */
using System.Collections.Generic;
namespace WelmeBex.Shared.InAppPurchasing
{
	interface IHoldProductCategories
	{
		List<InAppProductIdentifierCategory> ProductCategories
		{
			get;
			set;
		}
	}
}
