/*
 * Reports availability, returns a state object, and reads an XElement given a string and an
 * XElement.
 */
using System.Xml.Linq;

namespace FlightSimInterop;

internal interface IXmlStateReader
{
	bool IsAvailable();

	object GetState();

	XElement ReadElement(string p0, XElement p1);
}
