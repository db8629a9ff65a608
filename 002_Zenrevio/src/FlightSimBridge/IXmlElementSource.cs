/*
 * Supplies a sequence of LINQ to XML elements on request.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace FlightSimBridge;

public interface IXmlElementSource {
  IEnumerable<XElement> GetElements();
}
