// Stand-in for CoreBluetooth: the one Bluetooth LE peripheral in reach is the OBD-II adapter stand-in, at the address of the app's Wi-Fi communication preferences (TcpIpHost, TcpIpPort); its characteristic carries the adapter's bytes.
using System;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Foundation;

namespace CoreBluetooth
{
	public enum CBCharacteristicWriteType { WithResponse, WithoutResponse }

	public class CBCharacteristic : NSObject
	{
		public NSData Value { get; internal set; }
	}

	public class CBCharacteristicEventArgs : EventArgs
	{
		public CBCharacteristicEventArgs(CBCharacteristic characteristic, NSError error) { Characteristic = characteristic; Error = error; }
		public CBCharacteristic Characteristic { get; }
		public NSError Error { get; }
	}

	public class CBPeripheral : NSObject
	{
		internal readonly string Host;
		internal readonly int Port;
		TcpClient link;
		internal CBPeripheral(string host, int port)
		{
			Host = host;
			Port = port;
			Identifier = new NSUuid(MD5.HashData(Encoding.UTF8.GetBytes(host + ":" + port)));
		}
		public NSUuid Identifier { get; }
		public string Name => "OBD-II BLE Adapter";
		public CBCharacteristic Characteristic { get; } = new CBCharacteristic();
		public event EventHandler<CBCharacteristicEventArgs> UpdatedCharacterteristicValue;

		/// <summary>
		/// Ignores the characteristic and write type; in CoreBluetooth a WithResponse write also
		/// reports its completion, which never happens here.
		/// </summary>
		public void WriteValue(NSData data, CBCharacteristic characteristic, CBCharacteristicWriteType type)
		{
			var bytes = data.ToArray();
			link.GetStream().Write(bytes, 0, bytes.Length);
		}

		internal void Open()
		{
			link = new TcpClient(Host, Port);
			new Thread(() =>
			{
				var buffer = new byte[256];
				try
				{
					int n;
					while ((n = link.GetStream().Read(buffer, 0, buffer.Length)) > 0)
					{
						Characteristic.Value = NSData.FromArray(buffer.Take(n).ToArray());
						UpdatedCharacterteristicValue?.Invoke(this, new CBCharacteristicEventArgs(Characteristic, null));
					}
				}
				catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException || e is InvalidOperationException) { }
				Characteristic.Value = null;
				UpdatedCharacterteristicValue?.Invoke(this, new CBCharacteristicEventArgs(Characteristic, new NSError(new NSString("CBErrorDomain"), 7)));
			}) { IsBackground = true }.Start();
		}

		internal void Close() => link?.Close();
	}

	public class CBPeripheralEventArgs : EventArgs
	{
		public CBPeripheralEventArgs(CBPeripheral peripheral) { Peripheral = peripheral; }
		public CBPeripheral Peripheral { get; }
	}

	public class CBPeripheralErrorEventArgs : CBPeripheralEventArgs
	{
		public CBPeripheralErrorEventArgs(CBPeripheral peripheral, NSError error) : base(peripheral) { Error = error; }
		public NSError Error { get; }
	}

	public class CBDiscoveredPeripheralEventArgs : CBPeripheralEventArgs
	{
		public CBDiscoveredPeripheralEventArgs(CBPeripheral peripheral) : base(peripheral) { }
	}

	public class CBCentralManager : NSObject
	{
		public event EventHandler<CBDiscoveredPeripheralEventArgs> DiscoveredPeripheral;
		public event EventHandler<CBPeripheralEventArgs> ConnectedPeripheral;
		public event EventHandler<CBPeripheralErrorEventArgs> FailedToConnectPeripheral;

		static CBPeripheral InReach()
		{
			var defaults = NSUserDefaults.StandardUserDefaults;
			var host = defaults.StringForKey("TcpIpHost");
			return !string.IsNullOrEmpty(host) && int.TryParse(defaults.StringForKey("TcpIpPort"), out var port) ? new CBPeripheral(host, port) : null;
		}

		/// <summary>
		/// Reports the peripheral before returning and ignores the service filter, while
		/// CoreBluetooth reports discoveries later, asynchronously.
		/// </summary>
		public void ScanForPeripherals(NSObject[] serviceUuids)
		{
			var p = InReach();
			if (p != null) DiscoveredPeripheral?.Invoke(this, new CBDiscoveredPeripheralEventArgs(p));
		}

		public void StopScan() { }

		public CBPeripheral[] RetrievePeripheralsWithIdentifiers(params NSUuid[] identifiers)
		{
			var p = InReach();
			return p != null && identifiers.Contains(p.Identifier) ? new[] { p } : new CBPeripheral[0];
		}

		/// <summary>
		/// Connects and raises the outcome before returning, unlike CoreBluetooth, where connecting
		/// is asynchronous.
		/// </summary>
		public void ConnectPeripheral(CBPeripheral peripheral)
		{
			try { peripheral.Open(); }
			catch (SocketException e)
			{
				FailedToConnectPeripheral?.Invoke(this, new CBPeripheralErrorEventArgs(peripheral, new NSError(new NSString("CBErrorDomain"), 6) { LocalizedDescription = e.Message }));
				return;
			}
			ConnectedPeripheral?.Invoke(this, new CBPeripheralEventArgs(peripheral));
		}

		/// <summary>
		/// Only closes the socket, with no disconnect event, unlike CoreBluetooth.
		/// </summary>
		public void CancelPeripheralConnection(CBPeripheral peripheral) => peripheral.Close();
	}
}
