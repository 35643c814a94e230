/*
 * Converts metric readings into US units unless the chosen system is metric, or is Auto and the
 * current region is metric; units it does not know pass through unchanged.
 */
using System.Globalization;

namespace WelmeBex.OBD2
{
	public enum UnitSystem
	{
		US,
		Metric,
		Auto
	}

	/// <summary>
	/// Turns a metric value into the unit system the user chose; Auto follows the region.
	/// </summary>
	public static class UnitConversion
	{
		public static bool IsMetric(UnitSystem system) => system == UnitSystem.Metric || (system == UnitSystem.Auto && RegionInfo.CurrentRegion.IsMetric);

		public static double Convert(double metricValue, string metricUnit, UnitSystem system, out string unit)
		{
			unit = metricUnit;
			if (IsMetric(system)) return metricValue;
			switch (metricUnit)
			{
				case "km/h": unit = "mph"; return metricValue * 0.621371;
				case "km": unit = "mi"; return metricValue * 0.621371;
				case "°C": unit = "°F"; return metricValue * 9 / 5 + 32;
				case "kPa": unit = "psi"; return metricValue * 0.145038;
				case "L/h": unit = "gal/h"; return metricValue * 0.264172;
				case "L": unit = "gal"; return metricValue * 0.264172;
				// Fuel use is inverted rather than scaled: 10 L/100km gives 235.215 / 10 ≈ 23.5
				// mpg, and zero or negative input returns 0 instead of dividing.
				case "L/100km": unit = "mpg"; return metricValue > 0 ? 235.215 / metricValue : 0;
				default: return metricValue;
			}
		}
	}
}
