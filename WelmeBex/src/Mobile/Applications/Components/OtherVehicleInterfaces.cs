using System;
using System.IO;
using ExternalAccessory;
using Foundation;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications.Components
{
	/// <summary>
	/// An adapter reached through an SDK, which waits for the user or the device: connecting on the
	/// main thread (when the type is chosen) starts the vehicle connection, which opens the
	/// interface off it. The adapter stands at the Wi-Fi host and port.
	/// </summary>
	public abstract class SdkVehicleInterface : VehicleInterface
	{
		protected static string Host => Preferences.GetPreference(TcpIpVehicleInterface.HostPreference, null);

		protected static int Port
		{
			get { int port; int.TryParse(Preferences.GetPreference(TcpIpVehicleInterface.PortPreference, null), out port); return port; }
		}

		public override void Connect()
		{
			if (!MainThread.IsMainThread) base.Connect();
			else MainThread.Post(() => { if (OBD2Device.Current.State == ConnectionStatus.Disconnected) OBD2Device.BeginReceivingData(); });
		}
	}

	/// <summary>
	/// An adapter on the External Accessory framework.
	/// </summary>
	public class ExternalAccessoryVehicleInterface : SdkVehicleInterface
	{
		public int ConnectTimeout { get; set; } = 30000;

		protected override Stream OpenStream()
		{
			// The user plugs the adapter in: the accessory is the adapter at the Wi-Fi host and port.
			var manager = EAAccessoryManager.SharedAccessoryManager;
			foreach (var plugged in manager.ConnectedAccessories) manager.Detach(plugged);
			if (Host != null) manager.Attach(new EAAccessory(Host, Port, "com.example.obd2") { UsesALAccessoryProtocol = 1 });
			var helper = AutomaticAdapterHelper.Instance;
			helper.BeginConnectToAdapter();
			helper.WaitForConnect(ConnectTimeout);
			if (!helper.IsSessionActive) throw new TimeoutException("The adapter accessory did not connect.");
			return new AccessorySessionStream(helper.InputStream, helper.OutputStream);
		}

		/// <summary>
		/// The accessory session's two streams as one.
		/// </summary>
		private class AccessorySessionStream : LinkStream
		{
			private readonly NSInputStream input;
			private readonly NSOutputStream output;

			public AccessorySessionStream(NSInputStream input, NSOutputStream output)
			{
				this.input = input;
				this.output = output;
				input.Open();
				output.Open();
			}

			public override int Read(byte[] buffer, int offset, int count)
			{
				var data = new byte[count];
				var n = (int)input.Read(data, (nuint)count);
				if (n > 0) Array.Copy(data, 0, buffer, offset, n);
				return Math.Max(n, 0);
			}

			public override void Write(byte[] buffer, int offset, int count)
			{
				var data = new byte[count];
				Array.Copy(buffer, offset, data, 0, count);
				if (output.Write(data, (nuint)count) < 0) throw new IOException("The accessory's session ended.");
			}

			protected override void Dispose(bool disposing)
			{
				input.Close();
				output.Close();
				base.Dispose(disposing);
			}
		}
	}

	/// <summary>
	/// The Vinli device, through its SDK: the user signs in, then the device links up.
	/// </summary>
	public class JaldeVelVehicleInterface : SdkVehicleInterface
	{
		protected override Stream OpenStream()
		{
			// The device in reach is the adapter at the Wi-Fi host and port.
			JaldeVel.Native.DeviceManager.AdapterHost = Host;
			JaldeVel.Native.DeviceManager.AdapterPort = Port;
			VinliAdapterHelper.Initialize();
			VinliSession.Current = null;
			VinliAdapterHelper.Instance.BeginConnectToAdapter();
			VinliAdapterHelper.Instance.WaitForConnect();
			if (VinliSession.Current == null) throw new IOException("Not signed in to Vinli: the connection was not made.");
			return VinliSession.Current;
		}
	}
}
