/*
 * Describes list settings that are read from an XML element and then read or replaced as a string
 * array.
 */
using System.Xml.Linq;

namespace AircraftSystems
{
    public interface IListSettings
    {        
        void ReadXml(System.Xml.Linq.XElement element);


        string[] GetItems();
        void SetItems(string[] items);
    }
}
