/*
 * OpenStream chooses and connects a peripheral, saves its identifier in the settings, and then
 * hands the connection to CharacteristicStream. That stream queues each characteristic update as a
 * byte array, serves reads from those arrays in order, and sends writes as writes with response.
 * Disposing the stream cancels the peripheral connection.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using CoreBluetooth;
using Foundation;
using WelmeBex.Mobile.Applications.Utilities;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications.BluetoothLE
{
	/// <summary>
	/// A Bluetooth LE adapter: reopens the remembered peripheral, or the first one a scan finds,
	/// and carries the adapter's bytes through its characteristic.
	/// </summary>
	public class CBVehicleInterface : VehicleInterface
	{
		private readonly CBCentralManager central = new CBCentralManager();

		public CBVehicleInterface(string peripheralId)
		{
			PeripheralId = peripheralId;
		}

		public string PeripheralId { get; private set; }

		protected override Stream OpenStream()
		{
			CBPeripheral peripheral = null;
			if (PeripheralId != null)
				foreach (var p in central.RetrievePeripheralsWithIdentifiers(new NSUuid(PeripheralId))) peripheral = p;
			if (peripheral == null)
			{
				// The ?? keeps the first peripheral reported and ignores later ones.
				EventHandler<CBDiscoveredPeripheralEventArgs> found = (sender, e) => peripheral = peripheral ?? e.Peripheral;
				central.DiscoveredPeripheral += found;
				central.ScanForPeripherals(null);
				// The scan stops right after it starts, so only discoveries reported before the
				// handler is removed are counted.
				central.StopScan();
				central.DiscoveredPeripheral -= found;
			}
			if (peripheral == null) throw new IOException("No Bluetooth LE adapter is in reach.");
			PeripheralId = peripheral.Identifier.AsString();
			// The chosen peripheral's identifier is stored both here and as
			// LastBluetoothLEPeripheralID.
			ApplicationMain.SettingsManager.Current.LastBluetoothLEPeripheralID = PeripheralId;
			NSError error = null;
			// Only a failure reported while this handler is attached leads to the IOException
			// below.
			EventHandler<CBPeripheralErrorEventArgs> failed = (sender, e) => error = e.Error;
			central.FailedToConnectPeripheral += failed;
			central.ConnectPeripheral(peripheral);
			central.FailedToConnectPeripheral -= failed;
			if (error != null) throw new IOException("The Bluetooth LE adapter did not connect: " + error);
			return new CharacteristicStream(central, peripheral);
		}

		/// <summary>
		/// Writes go to the characteristic; reads take what its updates brought.
		/// </summary>
		private class CharacteristicStream : LinkStream
		{
			private readonly CBCentralManager central;
			private readonly CBPeripheral peripheral;
			private readonly BlockingCollection<byte[]> received = new BlockingCollection<byte[]>();
			private byte[] pending = new byte[0];

			public CharacteristicStream(CBCentralManager central, CBPeripheral peripheral)
			{
				this.central = central;
				this.peripheral = peripheral;
				// A failed update queues an empty array, which makes a later Read return 0.
				peripheral.UpdatedCharacterteristicValue += (sender, e) => received.Add(e.Error == null ? e.Characteristic.Value.ToArray() : new byte[0]);
			}

			public override int Read(byte[] buffer, int offset, int count)
			{
				// When nothing is pending, Read waits up to 5000 ms for the next update.
				if (pending.Length == 0 && !received.TryTake(out pending, 5000)) throw new TimeoutException("The Bluetooth LE adapter did not answer.");
				var n = Math.Min(count, pending.Length);
				Array.Copy(pending, 0, buffer, offset, n);
				// For example, a count of 4 against 10 pending bytes copies 4 and leaves 6 for the
				// next call.
				pending = pending.AsSpan(n).ToArray();
				return n;
			}

			public override void Write(byte[] buffer, int offset, int count)
			{
				// Only the requested range of the buffer is copied and sent.
				peripheral.WriteValue(NSData.FromArray(buffer.AsSpan(offset, count).ToArray()), peripheral.Characteristic, CBCharacteristicWriteType.WithResponse);
			}

			protected override void Dispose(bool disposing)
			{
				central.CancelPeripheralConnection(peripheral);
				base.Dispose(disposing);
			}
		}
	}
}
