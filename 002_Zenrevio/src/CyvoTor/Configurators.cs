using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml.Linq;

namespace CyvoTor
{
    /// <summary>
    /// Base of the configurators, one for each hardware family: it reads and writes its part of
    /// the cockpit setup (an element named xmlName), offers its controls in the setup dialog and
    /// creates the driver (createImplementor) when enabled.
    /// </summary>
    public abstract class BasicConfigurator
    {
        public bool enabled;

        public abstract IHardwareImplementor createImplementor(int instance);

        public abstract string xmlName { get; }

        public abstract string Family { get; }

        public virtual string configDescription
        {
            get { return xmlName; }
        }

        public virtual string helpString
        {
            get { return null; }
        }

        public virtual bool visible
        {
            get { return true; }
        }

        public virtual bool hasAdvanced
        {
            get { return false; }
        }

        public virtual void doAdvanced()
        {
        }

        public virtual GateSelectorEnum needGateSelector(HardwareEntry entry)
        {
            return GateSelectorEnum.NONE;
        }

        public virtual void loadConfig(XElement element)
        {
            XAttribute attribute = element.Attribute("enabled");
            enabled = attribute != null && bool.Parse(attribute.Value);
        }

        public virtual IEnumerable<XElement> createConfig()
        {
            yield return new XElement(xmlName, new XAttribute("enabled", enabled));
        }

        /// <summary>The ports the entry offers for the element type, from its port options.</summary>
        public virtual IEnumerable<PortOption> getPortOptions(HardwareEntry entry, bool isInput, IOElementType type)
        {
            PortOption[] options;
            if (entry.portOptions != null && entry.portOptions.TryGetValue(type, out options))
                return options;
            return new PortOption[0];
        }

        public virtual string getPortname(bool input, int port, IOElementType type)
        {
            return port.ToString();
        }

        public virtual bool needModifier(HardwareAddress address, IOElementType elementType)
        {
            return false;
        }

        public virtual bool parseModifier(HardwareAddress address)
        {
            return true;
        }

        public virtual Control[] getControls(int instance)
        {
            return new Control[0];
        }

        /// <summary>Takes the values from the controls; true when something changed.</summary>
        public virtual bool updateFromControls()
        {
            return false;
        }
    }

    /// <summary>A configurator whose one setting is the enabled check box.</summary>
    public abstract class CheckBoxConfigurator : BasicConfigurator
    {
        private CheckBox checkBox;

        public override Control[] getControls(int instance)
        {
            checkBox = new CheckBox { Text = configDescription, Checked = enabled, AutoSize = true };
            return new Control[] { checkBox };
        }

        public override bool updateFromControls()
        {
            if (checkBox == null || checkBox.Checked == enabled)
                return false;
            enabled = checkBox.Checked;
            return true;
        }
    }

    /// <summary>A configurator of a device on one serial port (the port attribute).</summary>
    public abstract class ComportConfigurator : CheckBoxConfigurator
    {
        public string port;
        private ComboBox portBox;

        /// <summary>The serial port of the instance, or null when none is set.</summary>
        public virtual string comport(int instance)
        {
            return instance == 0 && !string.IsNullOrEmpty(port) ? port : null;
        }

        public override void loadConfig(XElement element)
        {
            base.loadConfig(element);
            XAttribute attribute = element.Attribute("port");
            port = attribute != null ? attribute.Value : null;
        }

        public override IEnumerable<XElement> createConfig()
        {
            XElement element = base.createConfig().First();
            if (port != null)
                element.Add(new XAttribute("port", port));
            yield return element;
        }

        public override Control[] getControls(int instance)
        {
            portBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            portBox.Items.AddRange(SerialPort.GetPortNames());
            portBox.SelectedItem = port;
            return base.getControls(instance).Concat(new Control[] { portBox }).ToArray();
        }

        public override bool updateFromControls()
        {
            bool changed = base.updateFromControls();
            string selected = portBox == null ? port : portBox.SelectedItem as string;
            if (selected != port)
            {
                port = selected;
                changed = true;
            }
            return changed;
        }
    }

    /// <summary>A configurator of several devices, one port each (port elements, one per instance).</summary>
    public abstract class MultiComportConfigurator : ComportConfigurator
    {
        public List<string> ports = new List<string>();

        public override string comport(int instance)
        {
            return instance < ports.Count && !string.IsNullOrEmpty(ports[instance]) ? ports[instance] : null;
        }

        public override void loadConfig(XElement element)
        {
            base.loadConfig(element);
            ports = element.Elements("port").Select(p => p.Value).ToList();
        }

        public override IEnumerable<XElement> createConfig()
        {
            XElement element = base.createConfig().First();
            element.Add(ports.Select(p => new XElement("port", p)));
            yield return element;
        }
    }

    /// <summary>A configurator of several FTDI devices, each known by its serial number.</summary>
    public abstract class MultiFTDIPortConfigurator : MultiComportConfigurator
    {
    }

    /// <summary>A configurator of a network device (address and port attributes).</summary>
    public abstract class IPAddressConfigurator : CheckBoxConfigurator
    {
        public int defaultPort;
        public string address;
        public int? port;

        /// <summary>The device's address and port (the default port when none is set), or null.</summary>
        public IPEndPoint endpoint
        {
            get
            {
                IPAddress ip;
                return address != null && IPAddress.TryParse(address, out ip) ? new IPEndPoint(ip, port ?? defaultPort) : null;
            }
        }

        public override void loadConfig(XElement element)
        {
            base.loadConfig(element);
            XAttribute a = element.Attribute("address");
            address = a != null ? a.Value : null;
            XAttribute p = element.Attribute("port");
            port = p != null ? int.Parse(p.Value) : (int?)null;
        }

        public override IEnumerable<XElement> createConfig()
        {
            XElement element = base.createConfig().First();
            if (address != null)
                element.Add(new XAttribute("address", address));
            if (port != null)
                element.Add(new XAttribute("port", port));
            yield return element;
        }
    }
}
