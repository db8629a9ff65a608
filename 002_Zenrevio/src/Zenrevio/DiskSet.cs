using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using System.Xml.Linq;
using BeldaLor;
using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
    /// <summary>
    /// The main window of the server: it holds the licence flags and the profiling timers the
    /// systems read, shows the log, and hosts the services the client programs call.
    /// </summary>
    public class DiskSet : Form, IFeatureCheck, ToolboxTable
    {
        public static DiskSet instance;
        /// <summary>Whole minutes since the start (PathTree eases its effects during the first 30).</summary>
        public static int minutes;
        /// <summary>Set while the window closes, so loops and callbacks stop.</summary>
        public static bool closing;
        public static List<string> logList => Log.entries;
        /// <summary>Whether updates come from the new version management server (the beta-release option shows only then).</summary>
        public static bool ZenreVioNewVersionManagementServerIsEnabled;

        public bool rd;
        public bool commercial;
        public bool academic;
        public bool professional;
        public bool shutdownActive;
        /// <summary>The features the licence grants (none while the licence check refuses).</summary>
        public LogicNP.CryptoLicensing.LicenseFeatures features;
        /// <summary>The settings of ZenreVio.xml, the simulator adapter chosen among them.</summary>
        public readonly ActivatorType configuration = new ActivatorType();
        /// <summary>The licensed features (none while the licence check refuses); they decide which values the SDK publishes.</summary>
        public MethodQueue featureHost;
        /// <summary>The aircraft data service (IAircraftDataSource); others read its cached snapshot.</summary>
        public AspectService dataSource;
        /// <summary>The identification page's texts, which are in no file: each holds its own name (a key, not a text).</summary>
        public static readonly string perfDefaults = "perfDefaults";
        public static readonly string swOptions = "swOptions";
        public static readonly string modelEngine = "modelEngine";
        /// <summary>The slow-cycle event that the CDU service refreshes its pages on. Nothing raises it: the systems loop would step the aircraft (PathTree), and nothing makes the aircraft.</summary>
        public event Action FindSelection;

        public bool hasFeature(LogicNP.CryptoLicensing.LicenseFeatures feature)
        {
            return (features & feature) != 0;
        }

        /// <summary>The program and its release: the first line of the web server's /log page.</summary>
        public string FormatXmlFile()
        {
            return Text + " " + ObdeTro.ProtocolData.release;
        }

        /// <summary>The licensed features: the second line of the /log page.</summary>
        public string EditStream()
        {
            return "features: " + features;
        }

        /// <summary>The web pages' feature reload: the licensed features (featureHost, which the pages and the SDK read) are taken anew.</summary>
        public void SearchConnection()
        {
            featureHost = new MethodQueue(this);
        }

        /// <summary>The time of an answer to the web pages' flight plan requests.</summary>
        public static DateTime ProcessDirectory()
        {
            return DateTime.Now;
        }

        /// <summary>The processor load (pc2), shown on the report page.</summary>
        public float cpuMark
        {
            get { return pc2 != null ? pc2.NextValue() : 0f; }
        }

        // The report page's loop timings. Nothing feeds them (they show 0): the systems loop that they time would step the aircraft, and nothing makes the aircraft.
        public readonly ProcessTimer totalTimer = new ProcessTimer();
        public readonly ProcessTimer fastTimer = new ProcessTimer();
        public readonly ProcessTimer slowTimer = new ProcessTimer();
        public readonly ProcessTimer systemsTimer = new ProcessTimer();
        public readonly ProcessTimer hardwareTimer = new ProcessTimer();
        public readonly ProcessTimer ioElementsTimer = new ProcessTimer();
        public PerformanceCounter pc;
        public PerformanceCounter pc2;

        internal readonly ListBox logBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        /// <summary>The client programs connected to the services, as each service lists them.</summary>
        internal readonly ListBox clientsBox = new ListBox { Dock = DockStyle.Right, Width = 240, IntegralHeight = false };
        private readonly List<PaneEditor> paneEditors = new List<PaneEditor>();
        private readonly Timer minuteTimer = new Timer { Interval = 60000 };
        private readonly Timer logTimer = new Timer { Interval = 500 };
        /// <summary>The services the client programs call, one host a contract.</summary>
        internal readonly List<ServiceHost> services = new List<ServiceHost>();

        public DiskSet()
        {
            instance = this;
            Text = "ZenreVio-System";
            ClientSize = new System.Drawing.Size(800, 500);
            Controls.Add(logBox);
            Controls.Add(clientsBox);
            minuteTimer.Tick += (s, e) => minutes++;
            logTimer.Tick += (s, e) => { ShowLog(); ShowClients(); };
            minuteTimer.Start();
            logTimer.Start();
            // The splash stands while the server starts.
            ProjectHelper splash = new ProjectHelper();
            splash.Show();
            try
            {
                // The licence stands before everything the server runs; no key is held here, so the
                // check refuses and the start ends.
                new LicenseCheck(PackageEnum.Zenrevio, null, null, ObdeTro.ProtocolData.version);
                // The settings (ZenreVio.xml); Cancel on a settings error ends the start here.
                if (!configuration.QuoteImage())
                    return;
                loadHardware(configuration.parentNames.Root?.Element("hardware"));
                // The services listen on the first network interface the settings list (InterfaceList).
                openServices(configuration.logDisposed.DefaultIfEmpty("127.0.0.1").First(), configuration.generatorAvailable);
                // The web server of the instructor pages, on its own port.
                ActivatorStream.AttachRegistry(configuration);
            }
            finally
            {
                splash.Close();
            }
        }

        /// <summary>
        /// The hardware modules: every configurator the program holds, given its element of the
        /// cockpit setup, then the drivers of the enabled ones.
        /// </summary>
        internal static void loadHardware(XElement hardware)
        {
            foreach (Type type in typeof(DiskSet).Assembly.GetTypes().Where(t => typeof(BasicConfigurator).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null))
            {
                try
                {
                    BasicConfigurator configurator = (BasicConfigurator)Activator.CreateInstance(type);
                    Hal.instance.addConfigurator(configurator.Family, configurator);
                }
                catch (Exception e)
                {
                    Log.log(type.Name, e);
                }
            }
            Hal.instance.loadConfig(hardware);
            Hal.instance.loadDrivers();
        }

        /// <summary>
        /// Opens a host for each service the client programs call, at the path they name, on
        /// net.tcp at the given address and port.
        /// </summary>
        internal void openServices(string address, int port)
        {
            Uri baseAddress = new Uri("net.tcp://" + address + ":" + port + "/");
            // The hardware connector (004): its inputs go to the hardware layer; a session each.
            AlteLin.HardwareHostService.Bridge = Hal.instance;
            host(typeof(AlteLin.HardwareHostService), typeof(IRemoteHardwareHost), baseAddress, "RemoteHardware");
            // The sounds and the intercom of the audio program (006).
            host(AudioService.Instance, typeof(IAudioProvider), baseAddress, "Audio");
            // The displays (007): the aircraft's data, the map's airports, navaids and fixes, the
            // terrain and the route.
            dataSource = new AspectService();
            host(dataSource, typeof(IAircraftDataSource), baseAddress, "getAircraftDataSource");
            // The CDU program (003): the CDU pages and the route entries.
            hostMade(() => FunctionService.QuoteImage, typeof(ICDUGlobal), baseAddress, "CDU");
            // The cockpit panels (007 and 009): the switch and lamp states.
            hostMade(() => SolutionList.QuoteImage, typeof(IPanels), baseAddress, "Panels");
            // The MCP program (008): the autopilot, autothrottle and control loading.
            hostMade(() => ActivatorList.QuoteImage, typeof(IMCP), baseAddress, "MCP");
            // The remote glareshield panels.
            hostMade(() => ActionToken.LoadMethod, typeof(IRemoteControl), baseAddress, "RemoteControl");
            // The client programs' updates (006, 009), handed out from release.zip beside the
            // server; the window holds its update settings.
            StubOptions.DetachPciture(this);
            hostMade(() => StubOptions.CloseDisk, typeof(IUpdater), baseAddress, "Updater");
        }

        /// <summary>
        /// Hosts a service whose one instance its class makes; one whose making stops (at a hidden
        /// string, say) is logged, and the others still open.
        /// </summary>
        private void hostMade(Func<object> service, Type contract, Uri baseAddress, string path)
        {
            object instance;
            try
            {
                instance = service();
            }
            catch (Exception e)
            {
                Log.log(path, e);
                return;
            }
            if (instance is PaneEditor editor)
                CheckComponent(editor);
            host(instance, contract, baseAddress, path);
        }

        /// <summary>Hosts one service at its path; a service object is the one instance of its host.</summary>
        private void host(object service, Type contract, Uri baseAddress, string path)
        {
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None)
            {
                MaxReceivedMessageSize = int.MaxValue,
                ReaderQuotas = { MaxArrayLength = int.MaxValue, MaxBytesPerRead = int.MaxValue, MaxStringContentLength = int.MaxValue }
            };
            ServiceHost serviceHost = service is Type type ? new ServiceHost(type) : new ServiceHost(service);
            serviceHost.AddServiceEndpoint(contract, binding, new Uri(baseAddress, path));
            // A service that cannot open (mono's net.tcp gives a port to one host only) is logged,
            // and the others still open.
            try
            {
                serviceHost.Open();
                services.Add(serviceHost);
            }
            catch (Exception e)
            {
                serviceHost.Abort();
                Log.log(path, e);
            }
        }

        // The update settings the update worker (MenuItemInvoker) reads. The server checks no
        // update server (its addresses are in no file): the schedule is "never", an update may
        // go ahead at any time, and the status texts go to the log.
        public int TheUpdateSchedule => 0;

        public bool CloseDisk => true;

        public string DisableDisk()
        {
            return "";
        }

        public void AttachTemplate()
        {
        }

        public void DetachPciture()
        {
        }

        void ToolboxTable.FormatContext(StatusBarStatus status, string text, bool flag)
        {
            Log.log("Update", text, false);
        }

        /// <summary>Reports a driver's connection state on its node of the hardware tree.</summary>
        public static void GenerateAssistant(TreeNode node, string text, bool error)
        {
            Log.setInfoNode(node, text);
        }

        /// <summary>A service that lists its connected clients in the window.</summary>
        internal void CheckComponent(PaneEditor editor)
        {
            lock (paneEditors)
                paneEditors.Add(editor);
        }

        /// <summary>Shows the program and address of every connected client.</summary>
        private void ShowClients()
        {
            string[] clients;
            lock (paneEditors)
                clients = paneEditors.SelectMany(p => p.ViewResource()).Select(c => c.parentVersion + " " + c.propStoreLength).ToArray();
            if (!clients.SequenceEqual(clientsBox.Items.Cast<string>()))
            {
                clientsBox.Items.Clear();
                clientsBox.Items.AddRange(clients);
            }
        }

        /// <summary>Adds the log lines written since the last call to the list.</summary>
        private void ShowLog()
        {
            lock (Log.entries)
                for (int i = logBox.Items.Count; i < Log.entries.Count; i++)
                    logBox.Items.Add(Log.entries[i]);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            closing = true;
            foreach (ServiceHost serviceHost in services)
                serviceHost.Close();
            base.OnFormClosing(e);
        }
    }
}
