using System;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// The connection to the vehicle through the current interface.
	/// </summary>
	public class OBD2Device
	{
		private ConnectionStatus state;

		public static OBD2Device Current { get; } = new OBD2Device();

		public event EventHandler<ConnectionStateEventArgs> StateChanged;

		/// <summary>
		/// The interface the connection goes through.
		/// </summary>
		public VehicleInterface Interface { get; set; }

		public ConnectionStatus State
		{
			get { return state; }
			set
			{
				var previous = state;
				state = value;
				if (previous != value && StateChanged != null) StateChanged(this, new ConnectionStateEventArgs(previous, value));
			}
		}

		public static void Disconnect()
		{
			Current.State = ConnectionStatus.Disconnected;
		}

		public static void BeginReceivingData()
		{
			Current.State = ConnectionStatus.Connecting;
		}
	}
}
