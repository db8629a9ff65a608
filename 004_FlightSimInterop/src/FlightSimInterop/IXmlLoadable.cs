/*
 * Fills an object from an XmlElement passed in by the caller.
 */
namespace FlightSimInterop
{
    using System.Xml;

    internal interface IXmlLoadable
    {
        void LoadFromXml(XmlElement element);
    }
}
