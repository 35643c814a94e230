// Stand-in for ExternalAccessory: an accessory is the OBD-II adapter reached over TCP at the host and port it is attached with; a session's streams carry its bytes.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Foundation;

namespace ExternalAccessory
{
	public class EAAccessory : NSObject
	{
		internal readonly List<EASession> Sessions = new List<EASession>();

		/// <summary>Stand-in: the adapter listening at host:port, speaking the given protocols.</summary>
		public EAAccessory(string host, int port, params string[] protocolStrings) { Host = host; Port = port; ProtocolStrings = protocolStrings; }
		public string Host { get; }
		public int Port { get; }
		public string Name { get; set; }
		public string Manufacturer { get; set; }
		public string ModelNumber { get; set; }
		public string SerialNumber { get; set; }
		public string FirmwareRevision { get; set; }
		public string HardwareRevision { get; set; }
		public string[] ProtocolStrings { get; }
		public bool Connected { get; internal set; }
		// Members the adapter SDK adds to EAAccessory: non-zero when the accessory speaks its protocols.
		public int UsesALAccessoryProtocol { get; set; }
		public int SupportsApplicationLayerAccess { get; set; }
	}

	public class EAAccessoryManager : NSObject
	{
		readonly List<EAAccessory> attached = new List<EAAccessory>();
		public static EAAccessoryManager SharedAccessoryManager { get; } = new EAAccessoryManager();
		public EAAccessory[] ConnectedAccessories { get { lock (attached) return attached.ToArray(); } }

		/// <summary>Stand-in: the accessory is plugged in.</summary>
		public void Attach(EAAccessory accessory) { lock (attached) attached.Add(accessory); accessory.Connected = true; }

		/// <summary>Stand-in: the accessory is pulled out; its sessions' streams end.</summary>
		public void Detach(EAAccessory accessory)
		{
			lock (attached) attached.Remove(accessory);
			accessory.Connected = false;
			foreach (var s in accessory.Sessions.ToArray()) s.Client.Close();
		}

		/// <summary>No Bluetooth accessory is in reach here, so the picker finds none.</summary>
		public void ShowBluetoothAccessoryPicker(NSPredicate predicate, Action<NSError> completion)
			=> completion?.Invoke(new NSError(new NSString("EABluetoothAccessoryPickerErrorDomain"), 1) { LocalizedDescription = "No accessory found" });
	}

	public class EASession : NSObject
	{
		internal readonly TcpClient Client;

		/// <summary>Opens the accessory's byte channel: a TCP connection to the adapter.</summary>
		public EASession(EAAccessory accessory, string protocol)
		{
			if (!accessory.Connected || Array.IndexOf(accessory.ProtocolStrings, protocol) < 0)
				throw new InvalidOperationException("The accessory does not offer " + protocol);
			Client = new TcpClient(accessory.Host, accessory.Port);
			Accessory = accessory;
			ProtocolString = protocol;
			InputStream = new NSInputStream(Client.GetStream());
			OutputStream = new NSOutputStream(Client.GetStream());
			accessory.Sessions.Add(this);
		}
		public EAAccessory Accessory { get; }
		public string ProtocolString { get; }
		public NSInputStream InputStream { get; }
		public NSOutputStream OutputStream { get; }
	}
}
