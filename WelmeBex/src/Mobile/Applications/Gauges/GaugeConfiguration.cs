using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using UIKit;

namespace WelmeBex.Mobile.Applications.Gauges
{
    /// <summary>
    /// The settings of one gauge, saved with its dashboard page: its title, built-in style, number
    /// of decimals, value multiplier and colour.
    /// </summary>
    internal abstract class GaugeConfiguration
    {
        internal string Title { get; set; }

        /// <summary>
        /// One of the built-in styles of the gauge's kind.
        /// </summary>
        internal Enum Style { get; set; }

        internal NumberOfDecimals NumberOfDecimals { get; set; }

        internal ValueMultiplier ValueMultiplier { get; set; } = ValueMultiplier.x1;

        internal UIColor Color { get; set; } = ColorPallete.White;

        /// <summary>
        /// A configuration for a gauge of the given kind, in its first style.
        /// </summary>
        internal static GaugeConfiguration Create(DashboardItemType type)
        {
            switch (type)
            {
                case DashboardItemType.RadialGauge: return new RadialGaugeConfiguration();
                case DashboardItemType.ArcGauge: return new ArcGaugeConfiguration();
                default: return new DigitalGaugeConfiguration();
            }
        }

        internal void ToXmlRoot(XmlWriter writer, CultureInfo cultureInfo)
        {
            writer.WriteStartElement("GaugeConfiguration");
            writer.WriteElementString("Title", Title);
            writer.WriteElementString("Style", Style.ToString());
            writer.WriteElementString("NumberOfDecimals", NumberOfDecimals.ToString());
            writer.WriteElementString("ValueMultiplier", ValueMultiplier.ToString());
            writer.WriteElementString("Color", string.Join(" ", new double[] { Color.R, Color.G, Color.B, Color.A }.Select(c => c.ToString(cultureInfo))));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads the settings as ToXmlRoot writes them; a missing or unknown value throws.
        /// </summary>
        internal void FromXml(XmlNode node, CultureInfo cultureInfo)
        {
            Title = node["Title"].InnerText;
            Style = (Enum)Enum.Parse(Style.GetType(), node["Style"].InnerText);
            NumberOfDecimals = (NumberOfDecimals)Enum.Parse(typeof(NumberOfDecimals), node["NumberOfDecimals"].InnerText);
            ValueMultiplier = (ValueMultiplier)Enum.Parse(typeof(ValueMultiplier), node["ValueMultiplier"].InnerText);
            var c = node["Color"].InnerText.Split(' ').Select(part => double.Parse(part, cultureInfo)).ToArray();
            Color = new UIColor(c[0], c[1], c[2], c[3]);
        }
    }

    internal class DigitalGaugeConfiguration : GaugeConfiguration
    {
        internal DigitalGaugeConfiguration() { Style = SGaugeDigitalBuiltInStyle.Dark; }
    }

    internal class RadialGaugeConfiguration : GaugeConfiguration
    {
        internal RadialGaugeConfiguration() { Style = SGaugeRadialBuiltInStyle.Dark; }
    }

    internal class ArcGaugeConfiguration : GaugeConfiguration
    {
        internal ArcGaugeConfiguration() { Style = SGaugeArcBuiltInStyle.DarkLeft; }

        /// <summary>
        /// The side the arc is drawn on: the arc styles match the locations one for one.
        /// </summary>
        internal ArcGaugeLocation Location
        {
            get { return (ArcGaugeLocation)(SGaugeArcBuiltInStyle)Style; }
            set { Style = (SGaugeArcBuiltInStyle)value; }
        }
    }
}
