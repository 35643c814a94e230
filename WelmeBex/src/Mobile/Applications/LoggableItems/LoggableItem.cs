using System;
using System.Linq;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications.LoggableItems
{
	/// <summary>
	/// Something the app can show, log or graph: read from one PID, or worked out from several.
	/// </summary>
	public class LoggableItem
	{
		private readonly Func<Func<PID, double?>, double?> compute;

		public LoggableItem(PID pid, double maximumValue)
			: this(pid.Name, pid.Unit, maximumValue, pid, new[] { pid }, latestValue => latestValue(pid))
		{
		}

		public LoggableItem(string name, string unit, double maximumValue, PID pid, PID[] requiredPIDs, Func<Func<PID, double?>, double?> compute)
		{
			Name = name;
			Unit = unit;
			MaximumValue = maximumValue;
			PID = pid;
			RequiredPIDs = requiredPIDs;
			this.compute = compute;
		}

		public string Name { get; private set; }

		/// <summary>
		/// The metric unit of the value.
		/// </summary>
		public string Unit { get; private set; }

		public double MaximumValue { get; private set; }

		/// <summary>
		/// The PID whose answer updates this item.
		/// </summary>
		public PID PID { get; private set; }

		public PID[] RequiredPIDs { get; private set; }

		/// <summary>
		/// The metric value from the latest values of its PIDs; null while one is missing.
		/// </summary>
		public double? GetValue(Func<PID, double?> latestValue) => compute(latestValue);

		public override string ToString() => Name;
	}

	public static class LoggableItems
	{
		public static readonly LoggableItem Rpm = new LoggableItem(PIDs.EngineRpm, 8000);
		public static readonly LoggableItem Speed = new LoggableItem(PIDs.VehicleSpeed, 240);
		public static readonly LoggableItem Throttle = new LoggableItem(PIDs.ThrottlePosition, 100);
		public static readonly LoggableItem EngineLoad = new LoggableItem(PIDs.EngineLoad, 100);
		public static readonly LoggableItem CoolantTemperature = new LoggableItem(PIDs.CoolantTemperature, 130);
		public static readonly LoggableItem IntakeAirTemperature = new LoggableItem(PIDs.IntakeAirTemperature, 100);
		public static readonly LoggableItem IntakeManifoldPressure = new LoggableItem(PIDs.IntakeManifoldPressure, 255);
		public static readonly LoggableItem MassAirFlow = new LoggableItem(PIDs.MassAirFlow, 300);
		public static readonly LoggableItem FuelLevel = new LoggableItem(PIDs.FuelLevel, 100);
		public static readonly LoggableItem ControlModuleVoltage = new LoggableItem(PIDs.ControlModuleVoltage, 16);

		/// <summary>
		/// Fuel used per distance, from the air flow (stoichiometric petrol, 14.7:1, 740 g/l) and
		/// the speed; it needs the vehicle moving.
		/// </summary>
		public static readonly LoggableItem FuelEconomy = new LoggableItem("Fuel Economy", "L/100km", 30, PIDs.MassAirFlow,
			new[] { PIDs.MassAirFlow, PIDs.VehicleSpeed },
			latestValue =>
			{
				var maf = latestValue(PIDs.MassAirFlow);
				var speed = latestValue(PIDs.VehicleSpeed);
				if (maf == null || speed == null || speed.Value <= 0) return null;
				return maf.Value / 14.7 / 740 * 3600 / speed.Value * 100;
			});

		public static readonly LoggableItem[] All = typeof(LoggableItems).GetFields().Where(f => f.FieldType == typeof(LoggableItem)).Select(f => (LoggableItem)f.GetValue(null)).ToArray();

		public static LoggableItem FromName(string name) => All.FirstOrDefault(i => i.Name == name);
	}
}
