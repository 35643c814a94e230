/*
 * Supplies the constant display texts used as description keys. A name may carry an identifier
 * prefix, but the value is always the plain text, and being const each value is compiled into the
 * code that uses it.
 */
namespace WelmeBex.Resources.General
{
	/// <summary>
	/// The texts that enum values are described with, one entry a line.
	/// </summary>
	public static class StringsKeys
	{
		public const string All = "All";
		public const string Dashboards = "Dashboards";
		public const string Graphing = "Graphing";
		public const string Logging = "Logging";
		public const string Preferences = "Preferences";
		/// <summary>
		/// Names with the SA_ID prefix keep only the bare word as their value.
		/// </summary>
		public const string SA_ID_240_Automatic = "Automatic";
		public const string SA_ID_255_High = "High";
		public const string SA_ID_263_Low = "Low";
		public const string SA_ID_267_Medium = "Medium";
		public const string SA_ID_274_None = "None";
		public const string SA_ID_675_Manual = "Manual";
		public const string TripStatistics = "Trip Statistics";
		public const string UserDefinedPids = "User Defined PIDs";
		public const string VehicleDatabase = "Vehicle Database";
	}
}
