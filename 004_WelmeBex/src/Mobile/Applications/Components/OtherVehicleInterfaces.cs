using System;
using System.IO;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications.Components
{
	/// <summary>
	/// An adapter on the External Accessory framework.
	/// </summary>
	public class ExternalAccessoryVehicleInterface : VehicleInterface
	{
		protected override Stream OpenStream() { throw new NotImplementedException(); }
	}

	/// <summary>
	/// The Vinli device, through its SDK.
	/// </summary>
	public class JaldeVelVehicleInterface : VehicleInterface
	{
		protected override Stream OpenStream() { throw new NotImplementedException(); }
	}
}
