/*
 * Contract that maps one XElement to another and lists child XElements.
 */
using System.Xml.Linq;

using System.Collections.Generic;

namespace FlightSimInterop
{
    internal interface IElementTransformer
    {
        XElement Transform(XElement p0);

        IEnumerable<XElement> GetChildElements();
    }
}
