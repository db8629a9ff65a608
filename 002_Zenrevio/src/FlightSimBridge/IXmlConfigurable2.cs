/*
 * Applies settings from an XElement, returning an element, and exports settings as a sequence of
 * XML elements.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace FlightSimBridge
{
    public interface IXmlConfigurable2
    {
        XElement ApplyXml(XElement element);

        IEnumerable<XElement> ExportXml();
    }
}
