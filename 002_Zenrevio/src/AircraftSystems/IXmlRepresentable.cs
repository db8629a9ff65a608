/*
 * Exposes an enabled check, a boxed value and conversion to a named XElement under a parent.
 */
namespace AircraftSystems
{
    public interface IXmlRepresentable
    {
        bool IsEnabled();
        object GetValue();
        System.Xml.Linq.XElement ToXElement(string name, System.Xml.Linq.XElement parent);
    }
}
