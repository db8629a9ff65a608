using System.Collections.Generic;
using System.Xml.Linq;
using CyvoTor;

namespace ZenreVio.hardware
{
    /// <summary>
    /// Base of the configurators of this folder: CyvoTor's one-port ComportConfigurator under the
    /// names these files give its members (PortIdentifier is the element of the cockpit setup,
    /// PortKey the hardware family, Name the text of the setup dialog).
    /// </summary>
    internal abstract class SerialPortConfigBase : ComportConfigurator
    {
        public abstract string PortIdentifier();

        public abstract string Name();

        public abstract string PortKey();

        public override string xmlName
        {
            get { return PortIdentifier(); }
        }

        public override string Family
        {
            get { return PortKey(); }
        }

        public override string configDescription
        {
            get { return Name(); }
        }

        /// <summary>Set by the modules that take their ports from the port options; nothing in the source reads it.</summary>
        public virtual bool UsesPortOptions
        {
            get { return false; }
        }

        /// <summary>The module's priority (0 unless the module sets it); nothing in the source reads it.</summary>
        public int Priority { get; protected set; }

        /// <summary>The label of an element's port: getPortname under this folder's name.</summary>
        public virtual string GetElementLabel(bool input, int index, IOElementType type)
        {
            return base.getPortname(input, index, type);
        }

        public override string getPortname(bool input, int port, IOElementType type)
        {
            return GetElementLabel(input, port, type);
        }
    }

    /// <summary>A serial-port configurator whose settings are the elements it reads and writes.</summary>
    internal abstract class SystemSerialPortConfig : SerialPortConfigBase
    {
        /// <summary>The configurator's elements in e (e itself, as the hardware layer hands it over).</summary>
        protected IEnumerable<XElement> getConfigElements(XElement element)
        {
            return element.DescendantsAndSelf(xmlName);
        }
    }

    /// <summary>A serial-port configurator whose family key its module sets once for every instance.</summary>
    internal abstract class GenericConfiguredSerialPortSupport : SystemSerialPortConfig
    {
        public static string SupportKey;
    }
}
