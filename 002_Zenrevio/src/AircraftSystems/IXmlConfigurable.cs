/*
 * Contract for objects that load their settings from an XmlElement.
 */
using System.Xml;

namespace AircraftSystems
{
    internal interface IXmlConfigurable
    {
        void LoadXml(XmlElement element);
    }
}
