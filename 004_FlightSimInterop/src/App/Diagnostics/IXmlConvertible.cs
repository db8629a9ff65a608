using System.Xml.Linq;

namespace App.Diagnostics
{
    /// <summary>
    /// HasValue should be checked before GetValue or ToXml relies on a value.
    /// </summary>
    internal interface IXmlConvertible
    {
        bool HasValue();
        object GetValue();
        XElement ToXml(string name, XElement parent);
    }
}
