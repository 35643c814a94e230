namespace WelmeBex.Mobile.Common.InAppPurchasing
{
	/// <summary>
	/// What a store category sells: features of the app (the enhanced diagnostics) need the vehicle's configuration.
	/// </summary>
	public enum InAppPurchaseModuleType { Feature }
}
