/*
 * Implementers configure themselves from the System.Xml element passed to ApplyXml.
 */
using System.Xml;

namespace FlightSimBridge
{
	internal interface IXmlConfigurable
	{
		void ApplyXml(XmlElement element);
	}
}
