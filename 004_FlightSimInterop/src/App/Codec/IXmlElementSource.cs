/*
 * Yields a sequence of XElement items through one GetElements call.
 */
using System.Collections.Generic;
using System.Xml.Linq;
namespace App.Codec
{
    interface IXmlElementSource
    {
        IEnumerable<XElement>
        GetElements();
    }
}
