namespace WelmeBex.Shared.InAppPurchasing
{
    /// <summary>
    /// Network status of the device.
    /// </summary>
    public enum NetworkStatus
    {
        /// <summary>
        /// Mirrors the UI NetworkStatus enum, member for member, in the shared namespace.
        /// </summary>
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaWiFiNetwork
    }
}
