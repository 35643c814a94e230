/*
 * Mazda product metadata. Its constructor only forwards identifier, year and manufacturer names to
 * InAppProductMetadata.
 */
using System.Runtime.CompilerServices;

namespace WelmeBex.Shared.InAppPurchasing
{
	internal class MazdaInAppProductMetadata : InAppProductMetadata
	{
		#region Fields

		static readonly string MazdaName = "Mazda";
		static readonly string IdentifierFormatString = "{0}.diagmazda{1}";

		#endregion

		internal MazdaInAppProductMetadata(string identifier, int year, string[] manufacturers)
			: base(identifier, year, manufacturers)
		{
		}
	}
}
