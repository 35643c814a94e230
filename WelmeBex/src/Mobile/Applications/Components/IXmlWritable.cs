/*
 * Contract for objects that write themselves to XML and read themselves back under a given
 * culture.
 */
using System.Xml;
using System.Globalization;

namespace WelmeBex.Mobile.Applications.Components
{
    interface IXmlWritable
    {
        void ToXml(XmlWriter writer, CultureInfo cultureInfo);
        void FromXml(XmlNode xmlNode, CultureInfo cultureInfo);
    }
}
