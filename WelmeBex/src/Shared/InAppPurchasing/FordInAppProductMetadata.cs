/*
 * Ford product metadata. Its constructor only forwards the full identifier, model year and
 * manufacturer names to InAppProductMetadata, so it behaves as the base type.
 */
using System.Runtime.CompilerServices;

namespace WelmeBex.Shared.InAppPurchasing
{
	internal class FordInAppProductMetadata : InAppProductMetadata
	{
		#region Fields

		static readonly string FordName = "Ford";
		static readonly string LincolnName = "Lincoln";
		static readonly string MercuryName = "Mercury";
		static readonly string IdentifierFormatString = "{0}.diagford{1}";

		#endregion

		internal FordInAppProductMetadata(string identifier, int year, string[] manufacturers)
			: base(identifier, year, manufacturers)
		{
		}
	}
}
