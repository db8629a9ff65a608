/*
 * Builds a named XElement under a parent, reports whether it is available and exposes a value.
 */
using System.Xml.Linq;
namespace App.Codec
{
    interface IXmlElementProvider
    {
        XElement
        BuildElement(
            string name,
            XElement parent
        );
        bool
        IsAvailable();
        object
        GetValue();
    }
}
