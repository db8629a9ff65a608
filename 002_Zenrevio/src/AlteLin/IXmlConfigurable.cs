using System.Xml.Linq;

namespace AlteLin
{
    /// <summary>
    /// Interface to serialize XML configuration data.
    /// </summary>
    public interface IXmlConfigurable
    {
        /// <summary>
        /// Reports whether the implementor can currently supply settings.
        /// </summary>
        bool IsReady();

        object GetSettings();

        XElement ReadElement(string name, XElement element);
    }
}
