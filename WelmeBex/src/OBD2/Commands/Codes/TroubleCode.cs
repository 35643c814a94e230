using System;
using System.Collections.Generic;
using System.Linq;

namespace WelmeBex.OBD2.Commands.Codes
{
	/// <summary>
	/// A diagnostic trouble code (SAE J2012) and the ECU that reported it.
	/// </summary>
	public class TroubleCode
	{
		private static readonly string[] Systems = { "Powertrain", "Chassis", "Body", "Network" };

		public TroubleCode(string code, EcuId ecu)
		{
			Code = code;
			Ecu = ecu;
		}

		public string Code { get; private set; }
		public EcuId Ecu { get; private set; }
		public string System => Systems["PCBU".IndexOf(Code[0])];

		/// <summary>
		/// Two bytes as a code: the top two bits give the system letter, the next two the first
		/// digit, then three hexadecimal digits (0x01 0x33 is P0133, 0xC1 0x23 is U0123).
		/// </summary>
		public static string Decode(byte high, byte low)
		{
			return "PCBU"[high >> 6] + ((high >> 4) & 3).ToString() + (high & 0xF).ToString("X") + low.ToString("X2");
		}

		/// <summary>
		/// The codes in the answer lines of a code request. A CAN answer (43 n ...) counts its codes
		/// in the byte after the mode, older protocols pad each line to three codes with zeros, and
		/// a manufacturer answer (59 02 mask ...) gives four bytes a code.
		/// </summary>
		public static List<TroubleCode> Parse(IEnumerable<ObdAnswerLine> lines)
		{
			var codes = new List<TroubleCode>();
			foreach (var line in lines)
			{
				var b = line.Bytes;
				if (b.Length > 0 && b[0] == 0x7F) throw new ObdAnswerException(string.Join(" ", b.Select(x => x.ToString("X2"))));
				int start = b.Length > 0 && b[0] == 0x59 ? 3 : b.Length % 2 == 0 ? 2 : 1, size = start == 3 ? 4 : 2;
				for (var i = start; i + 1 < b.Length; i += size)
					if (b[i] != 0 || b[i + 1] != 0) codes.Add(new TroubleCode(Decode(b[i], b[i + 1]), line.Ecu));
			}
			return codes;
		}

		/// <summary>
		/// Asks the connected vehicle for its codes; NO DATA means none. Call it off the main thread.
		/// </summary>
		public static List<TroubleCode> Read(string request)
		{
			try { return Parse(OBD2Device.Current.Query(request)); }
			catch (ObdAnswerException e) when (e.Answer == "NO DATA") { return new List<TroubleCode>(); }
		}

		/// <summary>
		/// Asks the connected vehicle to clear its codes; false when an ECU refused.
		/// </summary>
		public static bool Clear(string request)
		{
			var positive = Convert.ToByte(request.Substring(0, 2), 16) + 0x40;
			return OBD2Device.Current.Query(request).All(l => l.Bytes.Length > 0 && l.Bytes[0] == positive);
		}
	}
}
