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

        /// <summary>
        /// The whitespace mode of the binding's text (ElementQuery's extra_behavior_space_preserve);
        /// set only, under the name its one caller uses.
        /// </summary>
        int SpacePreserve { set; }
    }
}
