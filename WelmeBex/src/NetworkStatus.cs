/// <summary>
/// Device network reachability: none, carrier data, or Wi-Fi.
/// </summary>
public enum NetworkStatus
{
	NotReachable,
	ReachableViaCarrierDataNetwork,
	ReachableViaWiFiNetwork
}
