/*
 * Transforms an XML element and lists the elements it provides.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace AircraftSystems
{
	public interface IXmlTransformer
	{
		XElement Transform(XElement p0);

		IEnumerable<XElement> GetElements();
	}
}
