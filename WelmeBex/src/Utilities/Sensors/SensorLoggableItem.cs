using System;
using WelmeBex.Mobile.Applications.Components;
using WelmeBex.Mobile.Applications.LoggableItems;
using WelmeBex.OBD2;

namespace WelmeBex.Utilities.Sensors
{
	/// <summary>
	/// A loggable item measured by one of the device's own sensors, not read from the vehicle.
	/// </summary>
	public class SensorLoggableItem : LoggableItem
	{
		public SensorLoggableItem(string name, string unit, double maximumValue, SensorType device, Func<double?> read)
			: base(name, unit, maximumValue, null, new PID[0], latestValue => read())
		{
			SensorMeasuringDevice = device;
		}

		public SensorType SensorMeasuringDevice { get; private set; }
	}
}
