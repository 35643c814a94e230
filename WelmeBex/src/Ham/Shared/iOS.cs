using WelmeBex.Shared.InAppPurchasing;

namespace Ham.Shared
{
	/// <summary>
	/// The resource table and app objects that EnhancedDiagnosticProductHelper reaches under hidden names. A text
	/// whose name hides it is its own name.
	/// </summary>
	internal class iOS
	{
		internal static readonly string ID_1 = "ID_1";
		internal static readonly string ID_2 = "ID_2";
		internal static readonly string ID_3 = "ID_3";
		internal static readonly string ID_4 = "ID_4";
		internal static readonly string ID_5 = "ID_5";
		internal static readonly string ID_168 = "ID_168";

		internal static readonly iOS Instance = new iOS();

		/// <summary>
		/// The vehicle connection; the code that connects sets it, with a new ConnectionId for each connection.
		/// </summary>
		internal BluetoothObdController BluetoothObdController { get; set; }

		internal EnhancedDiagnosticProductHelper EnhancedDiagnosticProductHelper { get; } = new EnhancedDiagnosticProductHelper();
	}

	internal class BluetoothObdController
	{
		internal int ConnectionId { get; set; }
	}

	internal static class InstanceOf
	{
		internal static readonly Controller Controller = new Controller();
	}

	/// <summary>
	/// The purchase tier: which features are locked and how many enhanced-diagnostic categories are free. Nothing in
	/// the app sets them yet, so no category carries a restriction.
	/// </summary>
	internal class Controller
	{
		internal LockedFeatures LockedFeatures { get; } = new LockedFeatures();
		internal int NumberOfFreeEnhancedDiagnosticCategories { get; set; }
	}

	internal class LockedFeatures
	{
		internal string InAppPurchaseStatus { get; set; }
	}
}
