/*
 * Loads an object's state from an XML element.
 */
using System.Xml;

namespace Dispatch
{
    internal interface IXmlReadable
    {
        void ReadXml(XmlElement element);
    }
}
