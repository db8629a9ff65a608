/*
 * Each constructed instance stores itself in a static field and starts a background thread. Once a
 * second, that thread checks two flags and a form instance. If the form is usable, the thread runs
 * FreeToolbar on the form's UI thread through Invoke, at most once per time queryEnabled is
 * cleared. Three properties read the static SimConnect version record, logID, to build version
 * strings or answer a version check, with fallbacks while it is null.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace ZenreVio {
    internal sealed partial class PcitureLayout : ImageType {
        private const int namesAvailable = 1026;
        /// <summary>
        /// Holds the most recently constructed instance, so each new construction overwrites it.
        /// </summary>
        public static PcitureLayout namesInitialized;
        private bool pathDisposed = false;
        private bool childSession = false;
        private int activeMessage = 1;
        private double? messageHandle;
        private DateTime keywordsCount;
        private double syncObject;
        private string parentMessage;
        private uint? namesHandle;
        private Dictionary<uint, ReferenceInvoker> propStoreMap = new Dictionary<uint, ReferenceInvoker>();
        private Dictionary<uint, DateTime> nodeAvailable = new Dictionary<uint, DateTime>();
        private DateTime addressCollection = DateTime.MinValue;
        private TextFileSet filterID = new TextFileSet();
        private Dictionary<SolutionContext, uint> lastPropStore = new Dictionary<SolutionContext, uint>();
        private SolutionContext uri;
        private ConditionSite? logDisposed;
        private static LockheedMartin.Prepar3D.SimConnect.SimConnect nextValues;
        public bool[] outputMap = new bool[] { true, true };
        /// <summary>
        /// Stays null until assigned elsewhere, and all three properties below fall back while it
        /// is null.
        /// </summary>
        public static LockheedMartin.Prepar3D.SimConnect.SIMCONNECT_RECV_VERSION logID;
        private bool queryEnabled = false;
        private ServerAttribute currentId;
        private bool containerHandle = false;
        private bool[] colorLength;
        private DirectoryEventArgs outputHandle = new DirectoryEventArgs
        {
            namesAvailable = 1.0,
            namesInitialized = 1.0,
            childSession = 28.0
        };
        private QueueInvoker firstLine;
        private CommandService queryHandle;
        private ConditionSite syncObjectMap;
        private MenuTable nameAvailable;
        private DeviceToken variableCount;
        private EditorLoader previousCancel;
        private DriveType rootNode = new DriveType
        {
            parentVersion = 100,
            propStoreLength = 100
        };
        private DiskSettings cancelHandle;
        private bool fontMap = false;
        private string lastGenerator;
        private bool namePosition = false;
        private uint parentQuery = 8;
        private Dictionary<uint, Tuple<DateTime, Network>> urlCount = new Dictionary<uint, Tuple<DateTime, Network>>();
        private DateTime timerInstance = DateTime.MinValue;
        private bool dataAvailable;
        private bool activePath;
        private bool propStoreLength;
        private bool keywordsMap;
        private CyvoTor.Position activeVariable;

        public PcitureLayout() {
            PcitureLayout.namesInitialized = this;
            Thread thread = new Thread(new ThreadStart(this.TogglePciture));
            // Background status keeps the endless polling loop from holding the process open at
            // exit.
            thread.IsBackground = true;
            thread.Start();
            // Assigned after the thread starts, but the shown loop never reads it, so the order
            // does not matter there.
            this.parentMessage = NetworkConverter.AttachTemplate(66040);
        }

        static PcitureLayout() {
        }

        public string BatchBuildLine {
            get
            {
                // Both version properties pass four values, in the order major, minor, build
                // major, build minor, to the same template.
                if (PcitureLayout.logID != null)
                    return string.Format(NetworkConverter.AttachTemplate(54877), (object)PcitureLayout.logID.dwApplicationVersionMajor, (object)PcitureLayout.logID.dwApplicationVersionMinor, (object)PcitureLayout.logID.dwApplicationBuildMajor, (object)PcitureLayout.logID.dwApplicationBuildMinor);
                return NetworkConverter.AttachTemplate(7423);
            }
        }

        public string ResolveDrive {
            get
            {
                // Uses the same template as BatchBuildLine but fills it from the SimConnect fields
                // instead of the application fields.
                if (PcitureLayout.logID != null)
                    return string.Format(NetworkConverter.AttachTemplate(54877), (object)PcitureLayout.logID.dwSimConnectVersionMajor, (object)PcitureLayout.logID.dwSimConnectVersionMinor, (object)PcitureLayout.logID.dwSimConnectBuildMajor, (object)PcitureLayout.logID.dwSimConnectBuildMinor);
                return NetworkConverter.AttachTemplate(7423);
            }
        }

        public bool DisposeToolbox {
            get
            {
                // Compares only the application major version, so 4.x or higher gives true and 3.x
                // gives false.
                if (PcitureLayout.logID != null)
                    return PcitureLayout.logID.dwApplicationVersionMajor >= 4U;
                return false;
            }
        }

        private void TogglePciture() {
            while (true) {
                // queryEnabled is set before Invoke and never cleared in this loop, so after one
                // attempt every pass only sleeps until other code resets it.
                if (!this.pathDisposed && !this.queryEnabled) {
                    // Invoke needs a created window handle, so a form that is not yet shown is
                    // skipped and retried on the next pass.
                    if (DiskSet.instance.Created) {
                        if (!DiskSet.instance.IsDisposed) {
                            this.queryEnabled = true;
                            try {
                                // Invoke blocks this thread until FreeToolbar returns on the UI
                                // thread, and the empty catch drops any exception while
                                // queryEnabled stays true.
                                object obj = DiskSet.instance.Invoke((Delegate)new System.Windows.Forms.MethodInvoker(this.FreeToolbar));
                            } catch {
                            }
                        }
                    }
                }
                // Each pass sleeps one second, whether or not work ran.
                Thread.Sleep(1000);
            }
        }
    }
}
