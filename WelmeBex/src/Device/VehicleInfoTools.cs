using System.Linq;
using WelmeBex.OBD2;

namespace WelmeBex.Device
{
	/// <summary>
	/// What the connected vehicle says about itself: its VIN, with the make and model year the VIN
	/// tells, and its engine type. The values are those of the last read.
	/// </summary>
	public static class VehicleInfoTools
	{
		private const string YearCodes = "ABCDEFGHJKLMNPRSTVWXY123456789";

		/// <summary>
		/// World manufacturer identifiers (the VIN's first characters) of the makes that have
		/// enhanced diagnostics.
		/// </summary>
		private static readonly string[][] Makes =
		{
			new[] { "1F", "Ford" }, new[] { "2F", "Ford" }, new[] { "3F", "Ford" },
			new[] { "1G", "GM" }, new[] { "2G", "GM" }, new[] { "3G", "GM" },
			new[] { "JM", "Mazda" }, new[] { "JT", "Toyota" }, new[] { "4T", "Toyota" }, new[] { "5T", "Toyota" },
			new[] { "JN", "Nissan" }, new[] { "1N", "Nissan" }, new[] { "3N", "Nissan" }
		};

		public static string VIN { get; private set; }

		public static string EngineType { get; private set; }

		public static string Make => MakeOf(VIN);

		public static int Year => YearOf(VIN);

		public static string MakeOf(string vin)
		{
			return vin == null ? null : Makes.Where(m => vin.StartsWith(m[0])).Select(m => m[1]).FirstOrDefault();
		}

		/// <summary>
		/// The model year from the VIN's tenth character; the codes repeat every 30 years, and a
		/// letter in the seventh place marks the later cycle. 0 when unknown.
		/// </summary>
		public static int YearOf(string vin)
		{
			var i = vin == null || vin.Length != 17 ? -1 : YearCodes.IndexOf(vin[9]);
			return i < 0 ? 0 : 1980 + i + (char.IsLetter(vin[6]) ? 30 : 0);
		}

		/// <summary>
		/// Reads the VIN (09 02) and the engine type (01 01: compression ignition monitors) from the
		/// connected vehicle. Call it off the main thread.
		/// </summary>
		public static void Read()
		{
			var vin = DiagnosticAnswers.Identification(OBD2Device.Current.Query("0902"), 2);
			VIN = vin.Length == 0 ? null : vin;
			var status = OBD2Device.Current.Query("0101").FirstOrDefault(l => l.Bytes.Length > 3 && l.Bytes[0] == 0x41);
			EngineType = status == null ? null : (status.Bytes[3] & 0x08) != 0 ? "Compression ignition" : "Spark ignition";
		}
	}
}
