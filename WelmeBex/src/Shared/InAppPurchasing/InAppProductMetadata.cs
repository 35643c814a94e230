/*
 * Describes one purchasable product: its full store identifier, the model year it unlocks and the
 * manufacturer names it matches. The constructor fixes these values, since the setters are
 * private, and the caller's array is kept by reference.
 */
using System.Runtime.CompilerServices;

namespace WelmeBex.Shared.InAppPurchasing
{
	internal class InAppProductMetadata
	{
		#region Fields

		string identifier;
		int year;
		string[] manufacturers;

		#endregion

		#region Constructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal InAppProductMetadata(string identifier, int year, string[] manufacturers)
		{
			this.identifier = identifier;
			this.year = year;
			this.manufacturers = manufacturers;
		}

		#endregion

		#region Properties

		internal string Identifier
		{
			get { return this.identifier; }
			private set { this.identifier = value; }
		}

		internal int Year
		{
			get { return this.year; }
			private set { this.year = value; }
		}

		internal string[] Manufacturers
		{
			get { return this.manufacturers; }
			private set { this.manufacturers = value; }
		}

		#endregion
	}
}
