/*
 * Contract for a configuration element that can be applied, compared and serialized to XML.
 */
using System.Xml.Linq;

namespace AircraftSystems
{
    public interface IConfigNode
    {
        bool IsEnabled();

        void Apply();

        bool Matches(object other);

        XElement ToXml();
    }
}
