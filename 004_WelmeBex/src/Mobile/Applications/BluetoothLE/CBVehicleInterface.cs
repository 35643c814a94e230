using System;
using System.IO;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications.BluetoothLE
{
	/// <summary>
	/// A Bluetooth LE adapter: reopens the remembered peripheral.
	/// </summary>
	public class CBVehicleInterface : VehicleInterface
	{
		public CBVehicleInterface(string peripheralId)
		{
			PeripheralId = peripheralId;
		}

		public string PeripheralId { get; private set; }

		protected override Stream OpenStream() { throw new NotImplementedException(); }
	}
}
