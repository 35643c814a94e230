namespace WelmeBex.OBD2
{
	/// <summary>
	/// The scan tool is the connection to the vehicle (OBD2Device); these are its session as the
	/// adapter helpers ask for it.
	/// </summary>
	public static class ScanToolSession
	{
		extension(OBD2Device scanTool)
		{
			public bool IsConnected => scanTool.State == ConnectionStatus.Connected;

			public void EndSession() => OBD2Device.Disconnect();

			public void UnsessionizeDevice() => scanTool.Interface?.Disconnect();
		}
	}

	public static class ScanToolStateMachine
	{
		/// <summary>
		/// The scan tool's states, as connection states: started is connected.
		/// </summary>
		public static class ScanToolState
		{
			public const ConnectionStatus Started = ConnectionStatus.Connected;
		}
	}

	public static class ScanToolData
	{
		/// <summary>
		/// Whether the scan tool has read data from the vehicle.
		/// </summary>
		public static bool HasData => OBD2Device.Current.SupportedPIDs.Length > 0;
	}

	public enum DetailCodes
	{
		DisconnectedDueToLocalEvent,
		DisconnectedDueToRemoteEvent
	}

	public class ConnectionStatusDetails
	{
		public ConnectionStatus Status { get; set; }
		public DetailCodes DetailCode { get; set; }
	}

	public class ConnectionStatusDetailsEventArgs : System.EventArgs
	{
		public ConnectionStatusDetails ConnectionStatusDetails { get; set; }
	}
}
