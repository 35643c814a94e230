using UIKit;
using WelmeBex.OBD2;

namespace WelmeBex.Mobile.Applications.Gauges
{
    /// <summary>
    /// A gauge of a dashboard page. Drawing draws nothing here, so the gauge writes what it shows as
    /// its text: the value in the user's unit system and its unit, marked at the warning and
    /// critical levels.
    /// </summary>
    internal class GaugeView : UILabel
    {
        private readonly string metricUnit;
        private GaugeConfiguration configuration;
        private bool changed;

        internal GaugeView(string metricUnit)
        {
            this.metricUnit = metricUnit;
        }

        /// <summary>
        /// The scale's end and the levels, in metric units like the values.
        /// </summary>
        internal double Maximum { get; set; }
        internal double WarningValue { get; set; }
        internal double CriticalValue { get; set; }

        /// <summary>
        /// The value shown, in metric units; NaN until the first value comes.
        /// </summary>
        internal double Value { get; private set; } = double.NaN;

        internal DashboardGaugeSmoothing DashboardGaugeSmoothing { get; set; }

        /// <summary>
        /// The shown value moves all the way to a new value without smoothing, and a half, a
        /// quarter or an eighth of the way with low, medium or high smoothing.
        /// </summary>
        internal void SetValue(double value)
        {
            Value = double.IsNaN(Value) ? value : Value + (value - Value) / (1 << (int)DashboardGaugeSmoothing);
            changed = true;
        }

        /// <summary>
        /// Writes the value when it changed since the last call, and tells whether it did.
        /// </summary>
        internal bool DoDrawingActivities()
        {
            if (!changed) return false;
            changed = false;
            WriteValue();
            return true;
        }

        internal void ReconfigureGauge(GaugeConfiguration configuration)
        {
            this.configuration = configuration;
            WriteValue();
        }

        internal void WriteValue()
        {
            string unit;
            var shown = UnitConversion.Convert(double.IsNaN(Value) ? 0 : Value, metricUnit, UnitsPreferencesHandlers.UnitSystem, out unit) / (int)configuration.ValueMultiplier;
            var level = double.IsNaN(Value) || Maximum <= 0 || Value < WarningValue ? null : Value < CriticalValue ? "warning" : "critical";
            Text = (double.IsNaN(Value) ? "--" : shown.ToString("F" + (int)configuration.NumberOfDecimals)) + " "
                + (configuration.ValueMultiplier == ValueMultiplier.x1 ? "" : configuration.ValueMultiplier + " ") + unit
                + (level == null ? "" : " (" + level + ")");
            TextColor = level == null ? configuration.Color : level == "warning" ? ColorPallete.Orange : ColorPallete.Red;
        }
    }

    internal class DigitalGaugeView : GaugeView
    {
        internal DigitalGaugeView(string metricUnit) : base(metricUnit) { }
    }

    internal class RadialGaugeView : GaugeView
    {
        internal RadialGaugeView(string metricUnit) : base(metricUnit) { }

        /// <summary>
        /// Shows the gauge again after its maximum or levels changed.
        /// </summary>
        internal void RefreshSettings()
        {
            WriteValue();
        }
    }

    internal class ArcGaugeView : GaugeView
    {
        internal ArcGaugeView(string metricUnit) : base(metricUnit) { }
    }
}
