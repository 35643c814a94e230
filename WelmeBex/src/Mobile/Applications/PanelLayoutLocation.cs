using System.Xml;
using System.Globalization;

namespace WelmeBex.Mobile.Applications
{
    /// <summary>
    /// This object contains the positioning settings for all dashboard items.
    /// </summary>
    public class PanelLayoutLocation
    {
        #region Private Fields
        /// <summary>
        /// The defaults describe a square in the top-left quarter of the parent: 50% wide and 50%
        /// high at position 0,0.
        /// </summary>
        private float widthPercentage = 50;
        private float heightPercentage = 50;
        private float leftPercentage = 0;
        private float topPercentage = 0;
        private bool isSquare = true;
        #endregion
        #region Public Methods
        /// <summary>
        /// This public constructor will create an empty PanelLayoutLocation
        /// </summary>
        public PanelLayoutLocation()
        {
        }

        /// <summary>
        /// This public constructor will create and populate a PanelLayoutLocation.
        /// </summary>
        public PanelLayoutLocation(float widthPercentage, float heightPercentage, float leftPercentage, float topPercentage)
        {
            // isSquare keeps its default of true.
            this.widthPercentage = widthPercentage;
            this.heightPercentage = heightPercentage;
            this.leftPercentage = leftPercentage;
            this.topPercentage = topPercentage;
        }

        /// <summary>
        /// This public constructor will create and populate an entire PanelLayoutLocation.
        /// </summary>
        public PanelLayoutLocation(float widthPercentage, float heightPercentage, float leftPercentage, float topPercentage, bool isSquare)
        {
            this.widthPercentage = widthPercentage;
            this.heightPercentage = heightPercentage;
            this.leftPercentage = leftPercentage;
            this.topPercentage = topPercentage;
            this.isSquare = isSquare;
        }
        #endregion

        #region Internal Fields
        /// <summary>
        /// Contains the width percentage, relative to the parent, to the child.
        /// </summary>
        internal float WidthPercentage
        {
            // These members have setters only, so within this class the values are read back only
            // by ToXml.
            set
            {
                widthPercentage = value;
            }
        }

        /// <summary>
        /// Contains the height percentage, relative to the parent, to the child.
        /// </summary>
        internal float HeightPercentage
        {
            set
            {
                heightPercentage = value;
            }
        }

        /// <summary>
        /// Contains the left margin, relative to the parent, to the child.
        /// </summary>
        internal float LeftPercentage
        {
            set
            {
                leftPercentage = value;
            }
        }

        /// <summary>
        /// Contains the top margin, relative to the parent, to the child.
        /// </summary>
        internal float TopPercentage
        {
            set
            {
                topPercentage = value;
            }
        }

        /// <summary>
        /// This values determines if all the values above are used, or if those values constrain the total area to a square.
        /// </summary>
        internal bool IsSquare
        {
            set
            {
                isSquare = value;
            }
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// This method writes this location to XML.
        /// </summary>
        /// <param name="writer">Used to write the Location to the XML file.</param>
        /// <param name="cultureInfo">The culture information of the current thread.  This is useful so that StringUtil.ToString() calls return strings encoded appropriately for the XML document</param>
        internal void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
            //Write the location of this dashboardItem
            writer.WriteStartElement("Location");

            // The child elements are written in this order: height, width, left, top, then
            // IsSquare, each as text.
            writer.WriteStartElement("HeightPercentage");
            writer.WriteValue(heightPercentage.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("WidthPercentage");
            writer.WriteValue(widthPercentage.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("LeftPercentage");
            writer.WriteValue(leftPercentage.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("TopPercentage");
            writer.WriteValue(topPercentage.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("IsSquare");
            // Written with bool.ToString(), so the text is "True" or "False".
            writer.WriteValue(isSquare.ToString());
            writer.WriteEndElement();

            // Closes the Location element.
            writer.WriteEndElement();
        }
        #endregion
    }
}
