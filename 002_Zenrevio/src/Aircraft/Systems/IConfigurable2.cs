/*
 * Contract for named objects that load and save settings through XML elements.
 */
using System.Xml.Linq;

namespace Aircraft_Systems
{
    internal interface IConfigurable2
    {
        string Name { get; set; }

        void LoadXml(XElement element);
        void SaveXml(XElement element);
    }
}
