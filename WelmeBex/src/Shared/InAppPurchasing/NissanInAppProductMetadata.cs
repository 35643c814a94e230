using System.Runtime.CompilerServices;

namespace WelmeBex.Shared.InAppPurchasing
{
	/// <summary>
	/// Nissan variant. The full identifier comes from the caller, for example
	/// "com.obrelia.ObdFusion.diagnissint2016".
	/// </summary>
	internal class NissanInAppProductMetadata : InAppProductMetadata
	{
		#region Fields

		static readonly string NissanName = "Nissan";
		static readonly string InfinitiName = "Infiniti";
		static readonly string IdentifierFormatString = "{0}.diagniss{1}";

		#endregion

		internal NissanInAppProductMetadata(string identifier, int year, string[] manufacturers)
			: base(identifier, year, manufacturers)
		{
		}
	}
}
