/*
 * Supplies a sequence of LINQ to XML elements for callers to read.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Aircraft_Systems
{
    interface IElementSource
    {
        IEnumerable<XElement> GetElements();
    }
}
