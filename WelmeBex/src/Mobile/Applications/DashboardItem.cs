using System.Xml;
using System.Globalization;
using WelmeBex.Utilities;
using WelmeBex.Mobile.Applications.Gauges;
using WelmeBex.Mobile.Applications.Components;
using WelmeBex.Mobile.Applications.LoggableItems;
using System.Linq;

namespace WelmeBex.Mobile.Applications
{
    /// <summary>
    /// This base class will be inherited by all DashboardItems.  This base class ensures
    /// we can treat all dashboards items the same way
    /// </summary>
    internal abstract partial class DashboardItem
    {
        #region Properties
        /// <summary>
        /// This property returns the location of the DashboardItem, in relation to its parent, specified by
        /// the HeightPercentage, LeftPercentage, TopPercentage, and WidthPercentage.
        /// </summary>
        internal PanelLayoutLocation Location
        {
            get
            {
                return location;
            }
            // Private, so the location is fixed when the item is constructed.
            private set
            {
                location = value;
            }
        }
        #endregion

        #region Protected Fields
        /// <summary>
        /// This object contains a reference to the parent of this DashboardItem.
        /// </summary>
        protected DashboardPageBase parent;
        #endregion

        #region Private Fields
        /// <summary>
        /// May be null, in which case ToXml writes an empty LoggableItem element.
        /// </summary>
        private LoggableItem loggableItem;

        private PanelLayoutLocation location;
        #endregion

        #region Public Interface

        #region Abstract Properties
        /// <summary>
        /// This property will return the DashboardItemType of the instanced gauge.
        /// </summary>
        internal abstract DashboardItemType DashboardItemType { get; }

        /// <summary>
        /// This property can be used to retrieve the GaugeConfiguration from a gauge.
        /// </summary>
        internal abstract WelmeBex.Mobile.Applications.Gauges.GaugeConfiguration ViewSettings { get; }

        /// <summary>
        /// This property returns a gauge view object.  This property could be a RadialGaugeView, GaugeView, or GraphingView
        /// depending on if this object is a RadialGauge object, a DashboardItem, or a GraphingDisplay.
        /// </summary>
        internal abstract GaugeView View { get; }
        #endregion

        #region Abstract Methods
        /// <summary>
        /// This method will set the the value to be displayed.
        /// </summary>
        /// <param name="value">This is the new value that will be attempted to displayed.</param>
        internal abstract void SetValue(double value);

        /// <summary>
        /// This method returns false if it can"t command the display to draw itself right now or if nothing
        /// has changed since the last call to DoDrawingActivities().  If something has changed and the display can in fact draw, this method will return true.
        /// </summary>
        /// <returns>True if the display can draw, false otherwise</returns>
        internal abstract bool DoDrawingActivities();

        /// <summary>
        /// This method refreshes the displayed value.
        /// </summary>
        internal abstract void Refresh();

        /// <summary>
        /// This method inflates - or builds the actual gauge itself after all the InfoDisplay configuration values have been filled in.
        /// Each concrete derived class will implement either GraphingDisplay and RadialGauge/Digital Gauge and provide the correct Inflate() implementation.
        /// </summary>
        /// <param name="context">A reference to the PlatformContext.  This mostly used for Android, maybe an Activity reference</param>
        internal abstract void Inflate(PlatformContext context);

        /// <summary>
        /// This method deflates the current display - in it"s own respectable way.
        /// </summary>
        internal abstract void Deflate();
        #endregion

        #region Constructors
        /// <summary>
        /// This public constructor takes the bare minimum required to create an info display.
        /// </summary>
        public DashboardItem(LoggableItem loggableItem, PanelLayoutLocation location, DashboardPageBase parent)
        {
            // The parent is kept so that any change can trigger a save of the whole page.
            this.loggableItem = loggableItem;
            this.Location = location;
            this.parent = parent;
        }
        #endregion
        #endregion

        #region Internal Interface
        /// <summary>
        /// This property serves as a bridge between our InfoDisplay and the VehicleManagement.
        /// When inflated, an InfoDisplay monitors the LoggableItem and outputs an appropriate final value.
        /// </summary>
        internal LoggableItem LoggableItem
        {
            get
            {
                return this.loggableItem;
            }
            set
            {
                this.loggableItem = value;
            }
        }

        /// <summary>
        /// Queues a background save of the whole parent page, not just this item.
        /// </summary>
        internal virtual void ChangesMade(bool saveToFile)
        {
            parent.SaveAsync();
        }

        /// <summary>
        /// This method takes the GaugeConfiguration from a DashboardItem and converts all the measurements to the appropiate units.
        /// </summary>
        internal void ReconfigureUnitSystem()
        {
            // Rebuilds the view from its settings in the current unit system.
            View.ReconfigureGauge(ViewSettings);

            // A digital configuration is taken to mean a DigitalGaugeView; the cast throws
            // InvalidCastException if the view is of another type.
            if(ViewSettings as DigitalGaugeConfiguration != null)
            {
                ((DigitalGaugeView)View).WriteValue();
            }
            

            // Saves the page so that the new units are kept.
            ChangesMade(false);
        }

        /// <summary>
        /// This method sets the maximum, warning and critical values of the gauge from the LoggableItem.
        /// </summary>
        internal void SetDefaultsFromLoggableItem()
        {
            // At most one of these casts succeeds, and a view of any other type is left unchanged.
            DigitalGaugeView digitalView = View as DigitalGaugeView;
            RadialGaugeView radialView = View as RadialGaugeView;

            if (digitalView != null)
            {
                // The warning level is 75% and the critical level 90% of the maximum; a maximum of
                // 8000, for example, gives a warning at 6000 and critical at 7200.
                digitalView.Maximum = loggableItem.MaximumValue;
                digitalView.WarningValue = loggableItem.MaximumValue * .75;
                digitalView.CriticalValue = loggableItem.MaximumValue * .90;
                digitalView.WriteValue();
            }

            if (radialView != null)
            {
                // Same thresholds as the digital view.
                radialView.Maximum = loggableItem.MaximumValue;
                radialView.WarningValue = loggableItem.MaximumValue * .75;
                radialView.CriticalValue = loggableItem.MaximumValue * .90;
                radialView.RefreshSettings();
            }
        }

        /// <summary>
        /// This method writes this DashboardItem to XML.
        /// </summary>
        /// <param name="writer">The XML writer that receives this DashboardItem</param>
        /// <param name="cultureInfo">The culture information of the current thread.  This is useful so that StringUtil.ToString() calls return strings encoded appropriately for the XML document</param>
        internal void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
            //Settings and layout common to all the dashboard item types.
            
            //Begin this dashboardItem
            writer.WriteStartElement(DashboardItemType.ToString());

            #region LoggableItem
            //Write LoggableItem - This determines which OBD2 pid this dashboard item will update from.
            writer.WriteStartElement("LoggableItem");
            //If the LoggableItem is null, don't write anything.
            if (this.loggableItem != null)
                writer.WriteValue(this.loggableItem.PID != null ? this.loggableItem.PID.ToString() : this.loggableItem.Name);
            // The element holds the PID's string form if there is a PID, otherwise the item's
            // Name. It stays empty when there is no LoggableItem.
            writer.WriteEndElement();
            #endregion

            #region Location
            //Create this DashboardItem's location node.  This value determines where in the parent
            //DashboardItem this gauge will be laid out at.  The location of this gauge is in percentages of the
            //parent's size.  This is so that the dashabords can scale to any screen size.
            Location.ToXml(writer, cultureInfo);
            #endregion

            #region GaugeConfiguration
            //Create the GaugeConfiguration node.  This value defines all the settings of the guage.  The layout
            //of this node depends on the type of DashboardItem
            ViewSettings.ToXmlRoot(writer, cultureInfo);
            #endregion

            //End this DashboardItem
            writer.WriteEndElement();
        }
        #endregion
    }

    /// <summary>
    /// A DashboardItem that shows its value on a radial gauge.
    /// </summary>
    internal partial class RadialGaugeDashboardItem : DashboardItem
    {
        private WelmeBex.Mobile.Applications.Gauges.RadialGaugeView gaugeView;
        private WelmeBex.Mobile.Applications.Gauges.RadialGaugeConfiguration gaugeConfiguration;

        internal WelmeBex.Mobile.Applications.Gauges.RadialGaugeView GaugeView
        {
            get { return gaugeView; }
        }

        /// <summary>
        /// Its name becomes the element name this item is saved under, here RadialGauge.
        /// </summary>
        internal override DashboardItemType DashboardItemType
        {
            get { return DashboardItemType.RadialGauge; }
        }

        internal override WelmeBex.Mobile.Applications.Gauges.GaugeConfiguration ViewSettings
        {
            get { return gaugeConfiguration; }
        }

        internal override WelmeBex.Mobile.Applications.Gauges.GaugeView View
        {
            get { return gaugeView; }
        }
    }

    /// <summary>
    /// A DashboardItem that shows its value as digital text.
    /// </summary>
    internal partial class DigitalGaugeDashboardItem : DashboardItem
    {
        private WelmeBex.Mobile.Applications.Gauges.DigitalGaugeView gaugeView;
        private WelmeBex.Mobile.Applications.Gauges.DigitalGaugeConfiguration gaugeConfiguration;

        internal DigitalGaugeDashboardItem(LoggableItem loggableItem, PanelLayoutLocation location, DashboardPageBase parent)
            : base(loggableItem, location, parent)
        {
        }

        internal override DashboardItemType DashboardItemType
        {
            // Its name becomes the element name this item is saved under, here DigitalGauge.
            get { return DashboardItemType.DigitalGauge; }
        }

        internal override WelmeBex.Mobile.Applications.Gauges.GaugeConfiguration ViewSettings
        {
            get { return gaugeConfiguration; }
        }

        internal override WelmeBex.Mobile.Applications.Gauges.GaugeView View
        {
            get { return gaugeView; }
        }
    }

    /// <summary>
    /// A DashboardItem that shows its value on an arc gauge.
    /// </summary>
    internal partial class ArcGaugeDashboardItem : DashboardItem
    {
        private WelmeBex.Mobile.Applications.Gauges.ArcGaugeView gaugeView;
        private WelmeBex.Mobile.Applications.Gauges.ArcGaugeConfiguration gaugeConfiguration;

        internal WelmeBex.Mobile.Applications.Gauges.ArcGaugeView GaugeView
        {
            get { return gaugeView; }
        }

        internal override DashboardItemType DashboardItemType
        {
            // Its name becomes the element name this item is saved under, here ArcGauge.
            get { return DashboardItemType.ArcGauge; }
        }

        internal override WelmeBex.Mobile.Applications.Gauges.GaugeConfiguration ViewSettings
        {
            get { return gaugeConfiguration; }
        }

        internal override WelmeBex.Mobile.Applications.Gauges.GaugeView View
        {
            get { return gaugeView; }
        }
    }
}
