/*
 * Connects to a Wi-Fi adapter over TCP, then checks that the device answers as an OBD adapter.
 * OpenStream reads the host and port from the preferences and opens the socket. Connect runs the
 * base connection and then hands this interface to the validator, which disconnects and throws
 * when the reply is wrong.
 */
using System.IO;
using System.Net.Sockets;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications.Components
{
	/// <summary>
	/// A Wi-Fi adapter: TCP to the host and port of the communication preferences.
	/// </summary>
	public class TcpIpVehicleInterface : VehicleInterface
	{
		/// <summary>
		/// SdkVehicleInterface reads these keys for its own host and port, so renaming them affects
		/// both.
		/// </summary>
		public const string HostPreference = "TcpIpHost";
		public const string PortPreference = "TcpIpPort";

		private readonly OBDTcpIpAuthentication.OBDTcpIpAuthenticationValidator authenticationValidator;

		public TcpIpVehicleInterface(OBDTcpIpAuthentication.OBDTcpIpAuthenticationValidator authenticationValidator)
		{
			this.authenticationValidator = authenticationValidator;
		}

		protected override Stream OpenStream()
		{
			var host = Preferences.GetPreference(HostPreference, null);
			int port;
			// A missing host, or a port that is not a whole number such as "abc", throws before
			// any socket is made.
			if (string.IsNullOrEmpty(host) || !int.TryParse(Preferences.GetPreference(PortPreference, null), out port))
				throw new IOException("Set the Wi-Fi adapter's host and port on the Communications page.");
			var client = new TcpClient();
			client.Connect(host, port);
			var stream = client.GetStream();
			// A read that waits longer than 5000 ms throws an IOException instead of blocking.
			stream.ReadTimeout = 5000;
			return stream;
		}

		public override void Connect()
		{
			base.Connect();
			authenticationValidator.Validate(this);
		}
	}

	public static class OBDTcpIpAuthentication
	{
		/// <summary>
		/// Accepts the device at the other end only when it answers as an ELM327 adapter.
		/// </summary>
		public class OBDTcpIpAuthenticationValidator
		{
			public void Validate(VehicleInterface vehicleInterface)
			{
				var identity = vehicleInterface.SendCommand("ATI", 5000);
				// The match ignores case and may sit anywhere in the reply.
				if (identity.IndexOf("ELM327", System.StringComparison.OrdinalIgnoreCase) < 0)
				{
					vehicleInterface.Disconnect();
					throw new IOException("The device at the Wi-Fi address is not an OBD adapter: " + identity);
				}
			}
		}
	}
}
