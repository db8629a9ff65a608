using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BeldaLor;

namespace CyvoTor
{
    /// <summary>The drivers that need a licence of their own.</summary>
    public enum LicensedDrivers
    {
        Ftd,
        ProSimPM,
        ProsimResources
    }

    /// <summary>
    /// The hardware layer: holds the configurator of each hardware family and the drivers they
    /// create, passes the inputs the drivers report to the mapped elements and to whoever listens
    /// (the I/O mapping dialog), and answers for the drivers and configurators.
    /// </summary>
    public class Hal : IHardwareReporter
    {
        /// <summary>The drivers the licence grants: no plain code fills it, so none is granted.</summary>
        public static readonly HashSet<LicensedDrivers> licensedDrivers = new HashSet<LicensedDrivers>();

        public static bool isDriverLicensed(LicensedDrivers driver)
        {
            return licensedDrivers.Contains(driver);
        }

        public static readonly Hal instance = new Hal();

        public delegate void inputDelegate(HardwareAddress address, int state);
        public delegate void analogInputDelegate(HardwareAddress address, HardwareAddress addressReverse, double value);
        public delegate void hardwareChangedDelegate();

        public event inputDelegate inputEventHandler;
        public event analogInputDelegate analogInputEventHandler;
        public event hardwareChangedDelegate hardwareChanged;

        private readonly Dictionary<string, BasicConfigurator> configurators = new Dictionary<string, BasicConfigurator>();
        private readonly Dictionary<string, List<IHardwareImplementor>> drivers = new Dictionary<string, List<IHardwareImplementor>>();
        private readonly Dictionary<string, List<IOElement>> mapping = new Dictionary<string, List<IOElement>>();
        private readonly Dictionary<string, double> processTimers = new Dictionary<string, double>();

        private static string key(HardwareAddress address)
        {
            return address.family + "|" + address.serial + "|" + address.port;
        }

        public void addConfigurator(string family, BasicConfigurator configurator)
        {
            configurators[family] = configurator;
        }

        /// <summary>
        /// Gives each configurator its element of the cockpit setup (the counterpart of getConfig:
        /// the element named as its xmlName); a configurator with no element keeps its defaults.
        /// </summary>
        public void loadConfig(XElement hardware)
        {
            foreach (BasicConfigurator c in configurators.Values)
            {
                XElement element = hardware?.Element(c.xmlName);
                if (element != null)
                    c.loadConfig(element);
            }
        }

        /// <summary>Creates the driver of every enabled configurator (instance 0) that is visible, i.e. licensed.</summary>
        public void loadDrivers()
        {
            foreach (KeyValuePair<string, BasicConfigurator> c in configurators)
            {
                if (!c.Value.enabled || !c.Value.visible)
                    continue;
                IHardwareImplementor driver = c.Value.createImplementor(0);
                if (driver == null)
                    continue;
                if (!drivers.ContainsKey(c.Key))
                    drivers[c.Key] = new List<IHardwareImplementor>();
                drivers[c.Key].Add(driver);
            }
            notifyHardwareChanged();
        }

        /// <summary>Maps an element to a hardware address (the mapping of the cockpit setup).</summary>
        public void map(IOElement element, HardwareAddress address)
        {
            List<IOElement> list;
            if (!mapping.TryGetValue(key(address), out list))
                mapping[key(address)] = list = new List<IOElement>();
            list.Add(element);
        }

        /// <summary>Runs one cycle of every driver and keeps how long each family took, in ms.</summary>
        public void process()
        {
            foreach (KeyValuePair<string, List<IHardwareImplementor>> family in drivers)
            {
                Stopwatch watch = Stopwatch.StartNew();
                foreach (IHardwareImplementor driver in family.Value)
                    driver.process();
                processTimers[family.Key] = watch.Elapsed.TotalMilliseconds;
            }
        }

        public Dictionary<string, double> getProcessTimers()
        {
            return processTimers;
        }

        public IEnumerable<string> getActiveDrivers()
        {
            return drivers.Where(d => d.Value.Count > 0).Select(d => d.Key);
        }

        public List<INormalHardwareImplementor> getHandler(string family)
        {
            List<IHardwareImplementor> list;
            return drivers.TryGetValue(family, out list) ? list.OfType<INormalHardwareImplementor>().ToList() : new List<INormalHardwareImplementor>();
        }

        public IEnumerable<HardwareEntry> getHardwareEntries()
        {
            return drivers.Values.SelectMany(l => l).OfType<INormalHardwareImplementor>().SelectMany(d => d.getHardwareEntries());
        }

        public IEnumerable<HardwareEntry> getHardwareEntries(string family)
        {
            return getHardwareEntries().Where(e => e.family == family);
        }

        private BasicConfigurator configurator(string family)
        {
            BasicConfigurator c;
            return family != null && configurators.TryGetValue(family, out c) ? c : null;
        }

        /// <summary>The kind of port entry the configurator of the entry's family asks for.</summary>
        public GateSelectorEnum needGateSelector(HardwareEntry entry)
        {
            BasicConfigurator c = configurator(entry.family);
            return c != null ? c.needGateSelector(entry) : GateSelectorEnum.NONE;
        }

        public IEnumerable<PortOption> getPortOptions(HardwareEntry entry, bool isInput, IOElementType type)
        {
            BasicConfigurator c = configurator(entry.family);
            return c != null ? c.getPortOptions(entry, isInput, type) : new PortOption[0];
        }

        /// <summary>
        /// The rows of the drivers tab: one a shown configurator, with its controls and, when it
        /// has more settings, a button that opens them.
        /// </summary>
        public IEnumerable<HardwareConfigControls> getConfigControls(IConfigBuilder builder)
        {
            foreach (BasicConfigurator c in configurators.Values.Where(c => c.visible))
            {
                Button advanced = null;
                if (c.hasAdvanced)
                {
                    BasicConfigurator configurator = c;
                    advanced = new Button { Text = "...", AutoSize = true };
                    advanced.Click += (sender, e) => configurator.doAdvanced();
                }
                yield return new HardwareConfigControls { name = c.configDescription, controls = c.getControls(0), advancedButton = advanced };
            }
        }

        /// <summary>Passes indicator brightnesses (per colour) to every driver.</summary>
        public void setIndicatorIntensities(Dictionary<IndicatorColor, int[]> intensities)
        {
            foreach (IHardwareImplementor driver in drivers.Values.SelectMany(l => l))
                driver.setIndicatorIntensities(intensities);
        }

        /// <summary>Every indicator address of the drivers that can list them.</summary>
        public IEnumerable<HardwareAddress> getAllIndicator()
        {
            return drivers.Values.SelectMany(l => l).OfType<IIndicatorFinder>().SelectMany(f => f.getAllIndicator());
        }

        public bool needModifier(HardwareAddress address, IOElementType type)
        {
            BasicConfigurator c = configurator(address.family);
            return c != null && c.needModifier(address, type);
        }

        public bool parseModifier(HardwareAddress address)
        {
            BasicConfigurator c = configurator(address.family);
            return c == null || c.parseModifier(address);
        }

        public int? getAnalogInput(HardwareAddress address, int min, int max)
        {
            foreach (INormalHardwareImplementor driver in getHandler(address.family))
            {
                int? value = driver.getAnalogInput(address, min, max);
                if (value != null)
                    return value;
            }
            return null;
        }

        /// <summary>The configuration of every configurator, as in the cockpit setup.</summary>
        public XElement getConfig()
        {
            return new XElement("hardware", configurators.Values.SelectMany(c => c.createConfig()));
        }

        public void notifyHardwareChanged()
        {
            hardwareChanged?.Invoke();
        }

        /// <summary>A driver reports a digital input: the mapped switches follow it.</summary>
        public void notifyInput(HardwareAddress address, int on)
        {
            List<IOElement> list;
            if (mapping.TryGetValue(key(address), out list))
                foreach (Switch s in list.OfType<Switch>())
                    s.setState(on, true, address.family, false);
            inputEventHandler?.Invoke(address, on);
        }

        /// <summary>A driver reports an analog input (0 to 1): the mapped analog elements follow it.</summary>
        public void notifyInputAnalog(HardwareAddress address, HardwareAddress addressReverse, double value)
        {
            List<IOElement> list;
            if (mapping.TryGetValue(key(address), out list))
                foreach (AnalogElement a in list.OfType<AnalogElement>())
                    a.setValue((int)System.Math.Round(a.min + value * (a.max - a.min)), true);
            analogInputEventHandler?.Invoke(address, addressReverse, value);
        }
    }
}
