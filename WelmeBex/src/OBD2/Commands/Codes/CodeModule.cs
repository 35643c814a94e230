using WelmeBex.Shared.InAppPurchasing;

namespace WelmeBex.OBD2.Commands.Codes
{
	/// <summary>
	/// A module whose codes are read and cleared with its own requests: the emission-related
	/// OBD-II codes of every ECU, or a manufacturer's enhanced codes (UDS: confirmed, pending, clear
	/// all), which are available only when purchased for the vehicle's make and model year.
	/// </summary>
	public class CodeModule : IModule
	{
		public static readonly CodeModule Standard = new CodeModule("OBD-II", "03", "07", "04");

		public CodeModule(string name, string storedRequest, string pendingRequest, string clearRequest)
		{
			Name = name;
			StoredRequest = storedRequest;
			PendingRequest = pendingRequest;
			ClearRequest = clearRequest;
		}

		public static CodeModule Enhanced(string make, int year)
		{
			return new CodeModule(make + " Enhanced", "190208", "190204", "14FFFFFF") { Make = make, Year = year };
		}

		public string Name { get; private set; }
		public string StoredRequest { get; private set; }
		public string PendingRequest { get; private set; }
		public string ClearRequest { get; private set; }
		public string Make { get; private set; }
		public int Year { get; private set; }

		public bool IsAvailable => Make == null || EnhancedDiagnosticProductHelper.IsEnhancedDiagnosticPurchased(Make, Year);
	}
}
