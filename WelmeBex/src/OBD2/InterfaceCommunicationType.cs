namespace WelmeBex.OBD2
{
	/// <summary>
	/// How the app talks to the adapter.
	/// </summary>
	public enum InterfaceCommunicationType
	{
		TcpIp,
		ExternalAccessory,
		Bluetooth,
		Vinli
	}
}
