/*
 * XML contract that transforms one XElement into another and enumerates elements.
 */
namespace AircraftSystems
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    public interface Store
    {
        XElement Transform(XElement p0);
        IEnumerable<XElement> GetElements();
    }
}
