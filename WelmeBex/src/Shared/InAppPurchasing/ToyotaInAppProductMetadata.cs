/*
 * Toyota product metadata. The constructor only forwards identifier, year and manufacturers to
 * InAppProductMetadata, and callers pass both "Toyota" and "Toyota:Lexus:Scion" as manufacturers.
 */
using System.Runtime.CompilerServices;

namespace WelmeBex.Shared.InAppPurchasing
{
	internal class ToyotaInAppProductMetadata : InAppProductMetadata
	{
		#region Fields

		static readonly string ToyotaName = "Toyota";
		static readonly string LexusName = "Lexus";
		static readonly string ScionName = "Scion";
		static readonly string IdentifierFormatString = "{0}.diagtoyota{1}";

		#endregion

		internal ToyotaInAppProductMetadata(string identifier, int year, string[] manufacturers)
			: base(identifier, year, manufacturers)
		{
		}
	}
}
