/*
 * Builds dashboard gauge items from saved XML or from a configuration, and manages each item's
 * gauge view. FromXml finds the gauge kind and the loggable item and reads the location, then
 * hands off to Create, which picks the item class from the configuration's type. Each item class
 * keeps its configuration, makes a fresh view in Inflate and then calls Inflated. Deflate drops
 * the view, and the value and drawing calls pass straight through to the view.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using WelmeBex.Mobile.Applications.Gauges;
using WelmeBex.Mobile.Applications.LoggableItems;

namespace WelmeBex.Mobile.Applications
{
    internal abstract partial class DashboardItem : IPanelLayoutLocation
    {
        PanelLayoutLocation IPanelLayoutLocation.Location
        {
            get { return Location; }
        }

        /// <summary>
        /// Reads an item as ToXml writes it; null when the element names no gauge kind or no known
        /// loggable item. Several items can share a PID, so the gauge's title chooses among them.
        /// The page sets itself as the parent once it has read the item.
        /// </summary>
        internal static DashboardItem FromXml(XmlNode node, CultureInfo cultureInfo)
        {
            DashboardItemType type;
            // The element's name must be a DashboardItemType name; any other name makes FromXml
            // return null.
            if (!Enum.TryParse(node.Name, out type))
                return null;
            GaugeConfiguration configuration = GaugeConfiguration.Create(type);
            configuration.FromXml(node["GaugeConfiguration"], cultureInfo);
            string key = node["LoggableItem"].InnerText;
            // Each loggable item is keyed by its PID text, or by its name when it has no PID. If
            // two items share key "k" with names "A" and "B" and the gauge is titled "B", the
            // title picks "B". With no title match, the first match in the order of All is used.
            var candidates = LoggableItems.LoggableItems.All.Where(i => (i.PID != null ? i.PID.ToString() : i.Name) == key).ToList();
            LoggableItem loggableItem = candidates.FirstOrDefault(i => i.Name == configuration.Title) ?? candidates.FirstOrDefault();
            if (loggableItem == null)
                return null;
            XmlNode location = node["Location"];
            // Each percentage is parsed with the given culture, so "12,5" reads as 12.5 under a
            // comma-decimal culture. A missing child element or unparsable text throws instead of
            // returning null.
            Func<string, float> percentage = name => float.Parse(location[name].InnerText, cultureInfo);
            // Values pass as width, height, left and top, then IsSquare. The parent stays null
            // until the page calls SetParent.
            return Create(configuration, loggableItem,
                new PanelLayoutLocation(percentage("WidthPercentage"), percentage("HeightPercentage"), percentage("LeftPercentage"), percentage("TopPercentage"), bool.Parse(location["IsSquare"].InnerText)),
                null);
        }

        /// <summary>
        /// An item of the kind the configuration is for.
        /// </summary>
        internal static DashboardItem Create(GaugeConfiguration configuration, LoggableItem loggableItem, PanelLayoutLocation location, DashboardPageBase parent)
        {
            // Radial and arc are tested first. Anything else is cast to DigitalGaugeConfiguration,
            // which throws InvalidCastException for any other kind.
            if (configuration is RadialGaugeConfiguration)
                return new RadialGaugeDashboardItem(loggableItem, location, parent, (RadialGaugeConfiguration)configuration);
            if (configuration is ArcGaugeConfiguration)
                return new ArcGaugeDashboardItem(loggableItem, location, parent, (ArcGaugeConfiguration)configuration);
            return new DigitalGaugeDashboardItem(loggableItem, location, parent, (DigitalGaugeConfiguration)configuration);
        }

        internal void SetParent(DashboardPageBase page)
        {
            parent = page;
        }

        /// <summary>
        /// A new view takes the item's settings, titled with its loggable item's name when they
        /// have no title yet, and the levels of its loggable item.
        /// </summary>
        protected void Inflated()
        {
            // Only a null title is replaced, so an empty title stays empty. The title is set
            // before ReconfigureGauge so that the view receives it.
            if (ViewSettings.Title == null)
                ViewSettings.Title = LoggableItem.Name;
            View.ReconfigureGauge(ViewSettings);
            SetDefaultsFromLoggableItem();
        }
    }

    internal partial class RadialGaugeDashboardItem
    {
        internal RadialGaugeDashboardItem(LoggableItem loggableItem, PanelLayoutLocation location, DashboardPageBase parent, RadialGaugeConfiguration configuration)
            : base(loggableItem, location, parent)
        {
            gaugeConfiguration = configuration;
        }

        internal override void Inflate(PlatformContext context)
        {
            // A configuration given to the constructor is kept, and a default one is made only
            // when none was given.
            gaugeConfiguration = gaugeConfiguration ?? new RadialGaugeConfiguration();
            gaugeView = new RadialGaugeView(LoggableItem.Unit);
            Inflated();
        }

        /// <summary>
        /// After Deflate the view is null, so Inflate must run again before SetValue, Refresh or
        /// DoDrawingActivities.
        /// </summary>
        internal override void Deflate() { gaugeView = null; }

        internal override void SetValue(double value) { gaugeView.SetValue(value); }

        internal override bool DoDrawingActivities() { return gaugeView.DoDrawingActivities(); }

        internal override void Refresh() { gaugeView.WriteValue(); }
    }

    internal partial class DigitalGaugeDashboardItem
    {
        /// <summary>
        /// Unlike the radial and arc items, this constructor chains to another constructor of its
        /// own class rather than to the base one.
        /// </summary>
        internal DigitalGaugeDashboardItem(LoggableItem loggableItem, PanelLayoutLocation location, DashboardPageBase parent, DigitalGaugeConfiguration configuration)
            : this(loggableItem, location, parent)
        {
            gaugeConfiguration = configuration;
        }

        internal override void Inflate(PlatformContext context)
        {
            gaugeConfiguration = gaugeConfiguration ?? new DigitalGaugeConfiguration();
            gaugeView = new DigitalGaugeView(LoggableItem.Unit);
            Inflated();
        }

        internal override void Deflate() { gaugeView = null; }

        internal override void SetValue(double value) { gaugeView.SetValue(value); }

        internal override bool DoDrawingActivities() { return gaugeView.DoDrawingActivities(); }

        internal override void Refresh() { gaugeView.WriteValue(); }
    }

    internal partial class ArcGaugeDashboardItem
    {
        internal ArcGaugeDashboardItem(LoggableItem loggableItem, PanelLayoutLocation location, DashboardPageBase parent, ArcGaugeConfiguration configuration)
            : base(loggableItem, location, parent)
        {
            gaugeConfiguration = configuration;
        }

        internal override void Inflate(PlatformContext context)
        {
            gaugeConfiguration = gaugeConfiguration ?? new ArcGaugeConfiguration();
            gaugeView = new ArcGaugeView(LoggableItem.Unit);
            Inflated();
        }

        internal override void Deflate() { gaugeView = null; }

        internal override void SetValue(double value) { gaugeView.SetValue(value); }

        internal override bool DoDrawingActivities() { return gaugeView.DoDrawingActivities(); }

        internal override void Refresh() { gaugeView.WriteValue(); }
    }
}
