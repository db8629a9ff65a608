using CyvoTor;
using BeldaLor;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace FlightSimInterop
{
    /// <summary>
    /// The other half of the hardware connector window: its controls, the link to the server's
    /// remote hardware host, the drivers it runs for the server and the loop that polls them.
    /// </summary>
    public partial class RemoteHardwareForm
    {
        private Dictionary<string, XElement[]> startedConfigs;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            mainMenu = new MenuStrip();
            fileMenuItem = new ToolStripMenuItem();
            exitMenuItem = new ToolStripMenuItem();
            optionsMenuItem = new ToolStripMenuItem();
            helpMenuItem = new ToolStripMenuItem();
            refreshTimer = new System.Windows.Forms.Timer(components);
            pollTimer = new System.Windows.Forms.Timer(components);
            hardwareTree = new TreeView();
            statusStrip = new StatusStrip();
            statusLabel = new ToolStripStatusLabel();
            mainMenu.SuspendLayout();
            statusStrip.SuspendLayout();
            SuspendLayout();
            mainMenu.Items.AddRange(new ToolStripItem[] { fileMenuItem, optionsMenuItem, helpMenuItem });
            mainMenu.Name = "mainMenu";
            fileMenuItem.DropDownItems.Add(exitMenuItem);
            fileMenuItem.Text = "&File";
            exitMenuItem.Text = "E&xit";
            exitMenuItem.Click += OnExitClick;
            optionsMenuItem.Text = "&Options";
            helpMenuItem.Text = "&Help";
            refreshTimer.Interval = 1000;
            refreshTimer.Tick += OnRefreshTick;
            pollTimer.Interval = 20;
            pollTimer.Tick += OnPollTick;
            hardwareTree.Dock = DockStyle.Fill;
            hardwareTree.Name = "hardwareTree";
            statusStrip.Items.Add(statusLabel);
            statusStrip.Name = "statusStrip";
            statusLabel.Text = "Not connected";
            ClientSize = new System.Drawing.Size(400, 500);
            Controls.Add(hardwareTree);
            Controls.Add(statusStrip);
            Controls.Add(mainMenu);
            MainMenuStrip = mainMenu;
            Name = "RemoteHardwareForm";
            Text = "ZenreVio Hardware Connector";
            FormClosing += OnWindowClosing;
            mainMenu.ResumeLayout(false);
            mainMenu.PerformLayout();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private void OnStartup()
        {
            hardwareTree.Nodes.Clear();
            hardwareTree.Nodes.Add(new TreeNode("Drivers"));
        }

        private void OnWindowClosing(object sender, FormClosingEventArgs e)
        {
            isClosing = true;
            // The link goes down with the window; the polling loop sees isClosing and does not make it again.
            (remoteHost as ICommunicationObject)?.Abort();
            lock (drivers)
            {
                foreach (IHardwareImplementor driver in drivers.Values)
                    driver.close();
                drivers.Clear();
            }
        }

        /// <summary>The switch entities, read from the drivers as on/off positions.</summary>
        private static bool MatchesGroupOne(GlobalEntityEnum entity)
        {
            return entity.ToString().StartsWith("S_");
        }

        /// <summary>The analog entities, read from the drivers as values.</summary>
        private static bool MatchesGroupTwo(GlobalEntityEnum entity)
        {
            return entity.ToString().StartsWith("A_");
        }

        /// <summary>The encoder entities, read from the drivers as steps turned since the last read.</summary>
        private static bool MatchesGroupThree(GlobalEntityEnum entity)
        {
            return entity.ToString().StartsWith("E_");
        }

        /// <summary>
        /// Connects to the server, (re)starts the drivers the server enabled and reports their global
        /// inputs, until the window closes. A lost link is dropped and made again on the next turn.
        /// </summary>
        private void PollingLoop()
        {
            while (!isClosing)
            {
                try
                {
                    if (!isConnected)
                        Connect();
                    StartDrivers();
                    ProcessDrivers();
                    List<RemoteHardwareUpdate> updates = CollectGlobalInputs();
                    if (updates.Count > 0 && remoteHost != null)
                        remoteHost.updateGlobal(updates);
                }
                catch (Exception)
                {
                    isConnected = false;
                    remoteHost = null;
                }
                Thread.Sleep(isConnected ? 50 : 2000);
            }
        }

        /// <summary>A driver that fails is logged and left to the next turn; the link stays up.</summary>
        private void ProcessDrivers()
        {
            foreach (KeyValuePair<string, IHardwareImplementor> driver in DriverList())
            {
                try
                {
                    driver.Value.process();
                }
                catch (Exception e)
                {
                    Log.log(driver.Key, e);
                }
            }
        }

        private void Connect()
        {
            var binding = new NetTcpBinding(SecurityMode.None)
            {
                ReceiveTimeout = TimeSpan.MaxValue,
                MaxReceivedMessageSize = int.MaxValue
            };
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            var factory = new DuplexChannelFactory<IRemoteHardwareHost>(this, binding, new EndpointAddress(session.HostUrl));
            IRemoteHardwareHost host = factory.CreateChannel();
            isConnected = host.subscribe();
            remoteHost = isConnected ? host : null;
        }

        private List<KeyValuePair<string, IHardwareImplementor>> DriverList()
        {
            lock (drivers)
                return drivers.ToList();
        }

        /// <summary>
        /// Starts a driver for each family the server enabled and closes the ones it no longer lists.
        /// </summary>
        private void StartDrivers()
        {
            Dictionary<string, XElement[]> configs = driverConfigs;
            if (configs == startedConfigs)
                return;
            startedConfigs = configs;
            lock (drivers)
            {
                foreach (string family in drivers.Keys.ToList())
                {
                    if (configs == null || !configs.ContainsKey(family))
                    {
                        drivers[family].close();
                        drivers.Remove(family);
                    }
                }
                if (configs == null)
                    return;
                foreach (KeyValuePair<string, XElement[]> config in configs)
                {
                    if (drivers.ContainsKey(config.Key) || config.Value == null || config.Value.Length == 0)
                        continue;
                    IHardwareImplementor driver = CreateDriver(config.Key, config.Value[0]);
                    if (driver != null)
                        drivers[config.Key] = driver;
                }
            }
            notifyHardwareChanged();
        }

        internal IHardwareImplementor CreateDriver(string family, XElement config)
        {
            if (family == ValvaFen.FDS.family)
                return new ValvaFen.FDS(this, config, true);
            return null;
        }

        /// <summary>
        /// Switch and analog inputs are reported when they differ from the value last reported;
        /// encoder steps whenever a driver has counted any.
        /// </summary>
        internal List<RemoteHardwareUpdate> CollectGlobalInputs()
        {
            var updates = new List<RemoteHardwareUpdate>();
            foreach (KeyValuePair<string, IHardwareImplementor> driver in DriverList())
            {
                var global = driver.Value as IGlobalHardwareImplementor;
                if (global == null)
                    continue;
                foreach (GlobalEntityId id in groupOneEntities.Concat(groupTwoEntities))
                {
                    int? value = global.getGlobalInput(id);
                    GlobalEntityEnum entity = (GlobalEntityEnum)id.GetId();
                    if (value == null || (entityValues.TryGetValue(entity, out int? last) && last == value))
                        continue;
                    entityValues[entity] = value;
                    updates.Add(new RemoteHardwareUpdate(driver.Key, id, value));
                }
                foreach (GlobalEntityId id in groupThreeEntities)
                {
                    int? steps = global.getGlobalInput(id);
                    if (steps != null && steps != 0)
                        updates.Add(new RemoteHardwareUpdate(driver.Key, id, steps));
                }
            }
            return updates;
        }

        private void OnPollTick(object sender, EventArgs e)
        {
            foreach (KeyValuePair<string, IHardwareImplementor> driver in DriverList())
                driver.Value.fastProcess();
        }

        /// <summary>Shows the link state and one node per running driver.</summary>
        private void OnRefreshTick(object sender, EventArgs e)
        {
            statusLabel.Text = isConnected ? "Connected to " + session.ServerAddress : "Not connected";
            TreeNode root = hardwareTree.Nodes[0];
            List<KeyValuePair<string, IHardwareImplementor>> list = DriverList();
            if (root.Nodes.Count != list.Count)
            {
                root.Nodes.Clear();
                foreach (KeyValuePair<string, IHardwareImplementor> driver in list)
                    root.Nodes.Add(driver.Value.identification() ?? new TreeNode(driver.Key));
                root.Expand();
            }
        }

        private T Driver<T>(string family) where T : class
        {
            lock (drivers)
                return drivers.TryGetValue(family, out IHardwareImplementor driver) ? driver as T : null;
        }

        private IEnumerable<T> Drivers<T>() where T : class
        {
            return DriverList().Select(d => d.Value as T).Where(d => d != null);
        }

        private IEnumerable<INormalHardwareImplementor> DriversOf(HardwareAddress address)
        {
            var driver = Driver<INormalHardwareImplementor>(address.family);
            return driver != null ? new[] { driver } : Drivers<INormalHardwareImplementor>();
        }

        #region IRemoteHardwareClient

        public void updateConfig(string family, XElement config)
        {
            Driver<IRemoteHardwareDriver>(family)?.updateConfig(config);
        }

        public IEnumerable<HardwareEntry> getHardwareEntriesByFamily(string family)
        {
            var driver = Driver<INormalHardwareImplementor>(family);
            return driver == null ? new HardwareEntry[0] : driver.getHardwareEntries().ToArray();
        }

        public IEnumerable<HardwareEntry> getHardwareEntries()
        {
            return Drivers<INormalHardwareImplementor>().SelectMany(d => d.getHardwareEntries()).ToArray();
        }

        public string[] buildHardwareList()
        {
            return Drivers<IHardwareImplementor>().SelectMany(d => d.buildHardwareList()).ToArray();
        }

        public bool?[] requestState(HardwareAddress[] addresses)
        {
            return addresses.Select(a => DriversOf(a).Select(d => d.getInput(a)).FirstOrDefault(v => v != null)).ToArray();
        }

        public void reportOutput(OutputReport report)
        {
            foreach (KeyValuePair<HardwareAddress, double> output in report.numerical ?? new Dictionary<HardwareAddress, double>())
                foreach (INormalHardwareImplementor driver in DriversOf(output.Key))
                    driver.setOutput(output.Key, output.Value);
            foreach (KeyValuePair<HardwareAddress, bool> output in report.gate ?? new Dictionary<HardwareAddress, bool>())
                foreach (INormalHardwareImplementor driver in DriversOf(output.Key))
                    driver.setOutput(output.Key, output.Value);
            foreach (KeyValuePair<HardwareAddress, int[]> output in report.indicators ?? new Dictionary<HardwareAddress, int[]>())
                foreach (INormalHardwareImplementor driver in DriversOf(output.Key))
                    driver.setOutput(output.Key, (IndicatorState)output.Value[0], (IndicatorColor)output.Value[1]);
            foreach (IGlobalHardwareImplementor driver in Drivers<IGlobalHardwareImplementor>())
            {
                foreach (KeyValuePair<GlobalEntityId, bool> output in report.globalGates ?? new Dictionary<GlobalEntityId, bool>())
                    driver.setGlobalGate(output.Key, output.Value);
                foreach (KeyValuePair<GlobalEntityId, double> output in report.globalNumerical ?? new Dictionary<GlobalEntityId, double>())
                    driver.setGlobalOutput(output.Key, output.Value);
                foreach (KeyValuePair<GlobalEntityId, double> output in report.globalGauge ?? new Dictionary<GlobalEntityId, double>())
                    driver.setGlobalGauge(output.Key, output.Value);
                foreach (KeyValuePair<GlobalEntityId, bool[]> output in report.globalGaugePower ?? new Dictionary<GlobalEntityId, bool[]>())
                    driver.setGlobalGaugePower(output.Key, output.Value[0], output.Value[1]);
                foreach (KeyValuePair<GlobalEntityId, IndicatorState> output in report.globalIndicators ?? new Dictionary<GlobalEntityId, IndicatorState>())
                    driver.setGlobalOutput(output.Key, output.Value);
            }
        }

        public HardwareAddress[] getAllIndicator()
        {
            indicatorAddresses = Drivers<IIndicatorFinder>().SelectMany(d => d.getAllIndicator()).ToArray();
            return indicatorAddresses;
        }

        public string[] getAdvancedConfigData(string family)
        {
            return Driver<IRemoteHardwareDriver>(family)?.getAdvancedConfigData();
        }

        public void setAdvancedConfig(string family, string[] data)
        {
            Driver<IRemoteHardwareDriver>(family)?.setAdvancedConfigData(data);
        }

        #endregion

        #region IHardwareReporter: what the drivers report goes on to the server

        public void notifyHardwareChanged()
        {
            remoteHost?.notifyHardwareChanged();
        }

        public void notifyInput(HardwareAddress address, int on)
        {
            remoteHost?.notifyInput(address, on);
        }

        public void notifyInputAnalog(HardwareAddress address, HardwareAddress addressReverse, double value)
        {
            axisValues[address.niceName] = value;
            remoteHost?.notifyInputAnalog(address, addressReverse, value);
        }

        #endregion
    }
}
