/*
 * Three connection states, and the event data for a change between them: the state before it and
 * the state after it.
 */
using System;

namespace WelmeBex.OBD2
{
	public enum ConnectionStatus
	{
		Disconnected,
		Connecting,
		Connected
	}

	public class ConnectionStateEventArgs : EventArgs
	{
		public ConnectionStateEventArgs(ConnectionStatus previousStatus, ConnectionStatus currentStatus)
		{
			PreviousStatus = previousStatus;
			CurrentStatus = currentStatus;
		}

		public ConnectionStatus PreviousStatus { get; private set; }
		public ConnectionStatus CurrentStatus { get; private set; }
	}
}
