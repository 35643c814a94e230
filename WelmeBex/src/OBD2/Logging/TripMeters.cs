using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MonoTouch.Dialog;
using WelmeBex.Mobile.Applications;
using WelmeBex.Mobile.Applications.Logs;

namespace WelmeBex.OBD2.Logging
{
	/// <summary>
	/// A vehicle's trip meter: the distance from the speed over time, the time polled, and the fuel
	/// from the fuel rate or else the air flow (stoichiometric petrol, 14.7:1, 740 g/l).
	/// </summary>
	public class TripMeters
	{
		/// <summary>
		/// A longer pause between polls (no connection, screen away) is not counted.
		/// </summary>
		private static readonly TimeSpan MaximumInterval = TimeSpan.FromSeconds(10);

		public static readonly PID[] RequiredPIDs = { PIDs.VehicleSpeed, PIDs.FuelRate, PIDs.MassAirFlow };

		private DateTime? last;

		private readonly string fileName;

		/// <summary>
		/// The meters as last kept in the file; without one they are not kept.
		/// </summary>
		public TripMeters(string fileName = null)
		{
			this.fileName = fileName;
			Read();
		}

		/// <summary>
		/// Reads the meters kept in the file again, when there is one.
		/// </summary>
		public void Read()
		{
			if (!File.Exists(fileName)) return;
			var kept = XElement.Load(fileName);
			Distance = (double)kept.Attribute("Distance");
			Time = (TimeSpan)kept.Attribute("Time");
			Fuel = (double)kept.Attribute("Fuel");
		}

		public double Distance { get; private set; }

		public TimeSpan Time { get; private set; }

		public double Fuel { get; private set; }

		/// <summary>
		/// Counts the interval since the last poll at this poll's values.
		/// </summary>
		public void HandlePidItemCompleted(PIDDataItem[] items)
		{
			if (items.Length == 0) return;
			var time = items.Max(i => i.Time);
			var interval = last == null ? TimeSpan.Zero : time - last.Value;
			last = time;
			if (interval <= TimeSpan.Zero || interval > MaximumInterval) return;
			Time += interval;
			var speed = items.FirstOrDefault(i => i.PID == PIDs.VehicleSpeed);
			var rate = items.FirstOrDefault(i => i.PID == PIDs.FuelRate);
			var maf = items.FirstOrDefault(i => i.PID == PIDs.MassAirFlow);
			if (speed != null) Distance += speed.Value * interval.TotalHours;
			if (rate != null) Fuel += rate.Value * interval.TotalHours;
			else if (maf != null) Fuel += maf.Value / 14.7 / 740 * interval.TotalSeconds;
			save();
		}

		public void Reset()
		{
			Distance = 0;
			Time = TimeSpan.Zero;
			Fuel = 0;
			last = null;
			save();
		}

		private void save()
		{
			if (fileName != null) new XElement("TripMeters", new XAttribute("Distance", Distance), new XAttribute("Time", Time), new XAttribute("Fuel", Fuel)).Save(fileName);
		}

		public RootElement CreateDialogElement(string caption, string footer = null)
		{
			var meters = new Section(null, footer)
			{
				new MeterElement("Distance", () => format(Distance, "km")),
				new MeterElement("Time", () => Time.ToString(@"h\:mm\:ss")),
				new MeterElement("Fuel", () => format(Fuel, "L"))
			};
			Action refresh = () => { foreach (MeterElement e in meters) e.Refresh(); };
			return new RootElement(caption) { meters, new Section { new TripMeterView.TripMeterResetStringElement(Reset, refresh) } };
		}

		internal static string format(double metricValue, string metricUnit)
		{
			string unit;
			return string.Format("{0:0.00} {1}", UnitConversion.Convert(metricValue, metricUnit, UnitsPreferencesHandlers.UnitSystem, out unit), unit);
		}

		private class MeterElement : TripMeterView.TripMeterStringElementBase
		{
			private readonly Func<string> value;

			public MeterElement(string caption, Func<string> value) : base(caption)
			{
				this.value = value;
				Refresh();
			}

			protected override void FetchValue()
			{
				Value = value();
			}
		}
	}
}
