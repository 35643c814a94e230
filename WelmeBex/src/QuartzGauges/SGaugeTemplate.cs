using System;
using System.Linq;
using WelmeBex.Mobile.Applications;
using WelmeBex.Mobile.Applications.Gauges;
using WelmeBex.Mobile.Applications.Gauges.Designer;

namespace WelmeBex.QuartzGauges
{
	/// <summary>
	/// A ready-made gauge: a kind of gauge in one of its built-in styles.
	/// </summary>
	internal class SGaugeTemplate
	{
		internal SGaugeTemplate(DashboardItemType type, Enum style)
		{
			Type = type;
			Style = style;
		}

		internal DashboardItemType Type { get; private set; }

		internal Enum Style { get; private set; }

		/// <summary>
		/// The kind without "Gauge", then the style, e.g. "Radial Dark Fill".
		/// </summary>
		internal string Name => Type.ToString().Replace("Gauge", "") + " " + GaugeDesigner.Describe(Style);

		/// <summary>
		/// Every style of every kind of gauge.
		/// </summary>
		internal static SGaugeTemplate[] All => Enum.GetValues(typeof(DashboardItemType)).Cast<DashboardItemType>()
			.SelectMany(type => Enum.GetValues(GaugeConfiguration.Create(type).Style.GetType()).Cast<Enum>().Select(style => new SGaugeTemplate(type, style)))
			.ToArray();
	}
}
