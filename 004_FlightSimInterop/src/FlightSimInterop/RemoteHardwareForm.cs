/*
 * Builds a Windows Forms window that connects hardware drivers with a remote host. The constructor
 * logs a loading message, creates the controls, and sorts every GlobalEntityEnum value into three
 * GlobalEntityId lists. It then runs startup, loads the session settings and creates a license
 * check from them. Next it starts a background polling thread and two timers, and minimizes the
 * window if the settings ask for it. enableDrivers swaps in the driver configuration map, keyed by
 * string.
 */
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using StatusLog = _S8p927XkgK16NjztRF2RF6ANIY.Logger;

namespace FlightSimInterop
{
    public partial class RemoteHardwareForm : Form, IHardwareReporter, IRemoteHardwareClient
    {
        private SessionFactory session;
        private IRemoteHardwareHost remoteHost;
        /// <summary>
        /// Replaced as a whole, by reference, whenever enableDrivers is called.
        /// </summary>
        private Dictionary<string, XElement[]> driverConfigs;
        private Dictionary<string, IHardwareImplementor> drivers = new Dictionary<string, IHardwareImplementor>();
        private bool isConnected;
        private bool isClosing;
        /// <summary>
        /// Nullable values let an entity be stored as a key while it has no value yet.
        /// </summary>
        private Dictionary<GlobalEntityEnum, int?> entityValues = new Dictionary<GlobalEntityEnum, int?>();
        private Dictionary<string, double> axisValues = new Dictionary<string, double>();
        private Thread pollingThread;

        private HardwareAddress[] indicatorAddresses;
        private List<GlobalEntityId> groupOneEntities;
        private List<GlobalEntityId> groupTwoEntities;
        private List<GlobalEntityId> groupThreeEntities;

        private IContainer components;
        private MenuStrip mainMenu;
        private ToolStripMenuItem fileMenuItem;
        private ToolStripMenuItem exitMenuItem;
        private ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.Timer refreshTimer;
        private System.Windows.Forms.Timer pollTimer;
        private TreeView hardwareTree;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel;
        private ToolStripMenuItem optionsMenuItem;

        public RemoteHardwareForm()
        {
            StatusLog.Instance.Write(
                "system", "Loading...", false);
            InitializeComponent();
            // Each of the three queries walks all enum values and keeps those its predicate
            // accepts, so one value may land in several lists or in none. Each id is built from
            // the enum member's integer value.
            groupOneEntities = Enum.GetValues(typeof(GlobalEntityEnum))
                .Cast<GlobalEntityEnum>()
                .Where(aa => MatchesGroupOne(aa))
                .Select(aa => new GlobalEntityId((int)aa)).ToList();
            groupTwoEntities = Enum.GetValues(typeof(GlobalEntityEnum))
                .Cast<GlobalEntityEnum>()
                .Where(aa => MatchesGroupTwo(aa))
                .Select(aa => new GlobalEntityId((int)aa)).ToList();
            groupThreeEntities = Enum.GetValues(typeof(GlobalEntityEnum))
                .Cast<GlobalEntityEnum>()
                .Where(aa => MatchesGroupThree(aa))
                .Select(aa => new GlobalEntityId((int)aa)).ToList();

            OnStartup();
            // The session has to load before the license check, because that check reads
            // LicenseSource and LicenseData from it.
            session = SessionFactory.Load();
            new LicenseCheck(PackageEnum.GalbeRiaHardwareConnector,
                session.LicenseSource,
                session.LicenseData,
                ProtocolData.version);
            pollingThread = new Thread(PollingLoop);
            // As a background thread, it does not keep the process alive once the foreground
            // threads end.
            pollingThread.IsBackground = true;
            pollingThread.Start();
            refreshTimer.Start();
            pollTimer.Start();
            if (session.StartMinimized)
            {
                // Off the UI thread, the minimize is sent through Invoke and the constructor
                // returns at once. The thread and timers are already running by then.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(delegate
                    {
                        WindowState = FormWindowState.Minimized;
                    }));
                    return;
                }

                WindowState = FormWindowState.Minimized;
            }
        }

        private void OnExitClick(object aa, EventArgs ab)
        {
            Application.Exit();
        }

        /// <summary>
        /// Stores the caller's dictionary itself, not a copy, so later changes the caller makes to
        /// it show up here.
        /// </summary>
        public void enableDrivers(Dictionary<string, XElement[]> aa)
        {
            driverConfigs = aa;
        }
    }
}
