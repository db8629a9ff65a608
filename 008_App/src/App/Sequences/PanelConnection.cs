/*
 * Connects to a panel endpoint over TCP, using the host and port from a PortConfig, and reads
 * network-byte-order integers from that stream. The constructor copies the settings, clears the
 * connected state, starts a background thread running ReadBytes and subscribes to events from the
 * DevicePhase's Navigator, Panel and Tracker. It can block until the connection is up or the
 * object is closed, then subscribes to HostBridge Mechanism events and publishes itself as the
 * static Current instance. Lookup tables translate numeric ids to and from FlightDeckPanel display
 * fields, autopilot modes and panel keys. The reader, writer and flags are shared between the read
 * thread and the event handlers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace App.Sequences
{
    internal partial class PanelConnection : IIndexedFloatStore
    {
        /// <summary>
        /// Copied from the settings Host and Port in the constructor.
        /// </summary>
        private string IPAddress;
        private int Port;

        private Thread t_Write;
        private Thread t_Read;

        private TcpClient client;
        /// <summary>
        /// Must be non-null before any of the byte helpers below run, since each one reads through
        /// it.
        /// </summary>
        private BinaryReader reader;
        private BinaryWriter writer;

        private PortConfig settings;
        private DevicePhase vendor;

        /// <summary>
        /// Assigned only as the constructor's last step, so Current does not return this object
        /// while the constructor is still waiting for a connection.
        /// </summary>
        static PanelConnection _instance;

        internal bool isReady;
        private bool connected;
        /// <summary>
        /// Setting this from another thread is one of the two ways the constructor's wait loop
        /// ends.
        /// </summary>
        internal bool isClosed;

        bool keepReading;
        bool reading;
        /// <summary>
        /// DateTime.MinValue marks that no data has been received yet.
        /// </summary>
        DateTime LastDataReceivedTime = DateTime.MinValue;

        StateChangedHandler ConnectedHandler;

        /// <summary>
        /// The collection initializer calls Add for each entry, so a duplicate key would throw
        /// ArgumentException when the object is constructed; the same holds for every table below.
        /// </summary>
        Dictionary<uint, FlightDeckPanel.DisplayField> MCPDRefs_Receive = new Dictionary<uint, FlightDeckPanel.DisplayField>
        {
            {1076899841, FlightDeckPanel.DisplayField.COURSE1},
            {1076899842, FlightDeckPanel.DisplayField.SPEED},
            {1076899843, FlightDeckPanel.DisplayField.HEADING},
            {1076899844, FlightDeckPanel.DisplayField.ALT},
            {1076899845, FlightDeckPanel.DisplayField.VS},
            {1076899846, FlightDeckPanel.DisplayField.COURSE2}
        };
        /// <summary>
        /// Some ids here start with a different prefix from the rest, so the table cannot be
        /// treated as one contiguous range.
        /// </summary>
        Dictionary<uint, FlightDeckPanel.AutopilotMode> MCPDRefs_Light = new Dictionary<uint, FlightDeckPanel.AutopilotMode>
        {
            {1076903937, FlightDeckPanel.AutopilotMode.N1},
            {1076903938, FlightDeckPanel.AutopilotMode.SPEED},
            {1076903939, FlightDeckPanel.AutopilotMode.LVLCHANGE},
            {1076903940, FlightDeckPanel.AutopilotMode.VNAV},
            {1076903941, FlightDeckPanel.AutopilotMode.CO},
            {1076903942, FlightDeckPanel.AutopilotMode.HEADINGSEL},
            {1076903943, FlightDeckPanel.AutopilotMode.LNAV},
            {1076903944, FlightDeckPanel.AutopilotMode.VORLOC},
            {1076903945, FlightDeckPanel.AutopilotMode.APPROACH},
            {1076903946, FlightDeckPanel.AutopilotMode.ALTHOLD},
            {1076903947, FlightDeckPanel.AutopilotMode.VERTICALSPEED},
            {1076903948, FlightDeckPanel.AutopilotMode.CMD1},
            {1076903949, FlightDeckPanel.AutopilotMode.CWS1},
            {1076903950, FlightDeckPanel.AutopilotMode.CMD2},
            {1076903951, FlightDeckPanel.AutopilotMode.CWS2},
            {1076903952, FlightDeckPanel.AutopilotMode.SPEEDINTERVENTION},
            {1076892161, FlightDeckPanel.AutopilotMode.AT},
            {1076892162, FlightDeckPanel.AutopilotMode.FD1},
            {1076892163, FlightDeckPanel.AutopilotMode.FD2},
            {1076892164, FlightDeckPanel.AutopilotMode.DISENGAGE}
        };

        /// <summary>
        /// Entries are not in key order; a dictionary does not depend on that order.
        /// </summary>
        Dictionary<uint, FlightDeckPanel.PanelKey> EFISDrefs_Receive = new Dictionary<uint, FlightDeckPanel.PanelKey>
        {
            { 16385, FlightDeckPanel.PanelKey.FPV },
            { 16386, FlightDeckPanel.PanelKey.Meters },
            { 16387, FlightDeckPanel.PanelKey.Wxr },
            { 16388, FlightDeckPanel.PanelKey.Stations },
            { 16389, FlightDeckPanel.PanelKey.Waypoints },
            { 16390, FlightDeckPanel.PanelKey.Airports },
            { 16391, FlightDeckPanel.PanelKey.Data },
            { 16392, FlightDeckPanel.PanelKey.Pos },
            { 16393, FlightDeckPanel.PanelKey.Terrain },
            { 16394, FlightDeckPanel.PanelKey.Zoom },
            { 16395, FlightDeckPanel.PanelKey.Traffic },
            { 16397, FlightDeckPanel.PanelKey.MinimumsReset },
            { 16396, FlightDeckPanel.PanelKey.Std }
        };
        /// <summary>
        /// CO, SPEEDINTERVENTION, FD1, FD2 and DISENGAGE appear in MCPDRefs_Light but not here, so
        /// an indexer lookup for those modes throws KeyNotFoundException. FCCMA1 and FCCMA2 appear
        /// only in this table.
        /// </summary>
        Dictionary<FlightDeckPanel.AutopilotMode, uint> EFISDrefs_Send = new Dictionary<FlightDeckPanel.AutopilotMode, uint>
        {
            { FlightDeckPanel.AutopilotMode.ALTHOLD, 1077420299 },
            { FlightDeckPanel.AutopilotMode.APPROACH, 1077420298 },
            { FlightDeckPanel.AutopilotMode.AT, 1077420801 },
            { FlightDeckPanel.AutopilotMode.CMD1, 1077420301 },
            { FlightDeckPanel.AutopilotMode.CMD2, 1077420303 },
            { FlightDeckPanel.AutopilotMode.CWS1, 1077420302 },
            { FlightDeckPanel.AutopilotMode.CWS2, 1077420304 },
            { FlightDeckPanel.AutopilotMode.FCCMA1, 1077421314 },
            { FlightDeckPanel.AutopilotMode.FCCMA2, 1077421329 },
            { FlightDeckPanel.AutopilotMode.HEADINGSEL, 1077420295 },
            { FlightDeckPanel.AutopilotMode.LNAV, 1077420296 },
            { FlightDeckPanel.AutopilotMode.LVLCHANGE, 1077420293 },
            { FlightDeckPanel.AutopilotMode.N1, 1077420291 },
            { FlightDeckPanel.AutopilotMode.SPEED, 1077420292 },
            { FlightDeckPanel.AutopilotMode.VERTICALSPEED, 1077420300 },
            { FlightDeckPanel.AutopilotMode.VNAV, 1077420294 },
            { FlightDeckPanel.AutopilotMode.VORLOC, 1077420297 },
        };

        /// <summary>
        /// Holds the same six display fields as MCPDRefs_Receive, but maps them to a different set
        /// of ids.
        /// </summary>
        Dictionary<FlightDeckPanel.DisplayField, uint> MCPDRefs_SendID = new Dictionary<FlightDeckPanel.DisplayField, uint>
        {
            { FlightDeckPanel.DisplayField.COURSE1, 1077424129 },
            { FlightDeckPanel.DisplayField.SPEED, 1077424130 },
            { FlightDeckPanel.DisplayField.HEADING, 1077424131 },
            { FlightDeckPanel.DisplayField.ALT, 1077424132 },
            { FlightDeckPanel.DisplayField.VS, 1077424133 },
            { FlightDeckPanel.DisplayField.COURSE2, 1077424134 },
        };
        /// <summary>
        /// Starts empty, so it has no entry for a field until one is stored.
        /// </summary>
        Dictionary<FlightDeckPanel.DisplayField, bool> lastTouch = new Dictionary<FlightDeckPanel.DisplayField, bool>();

        float thrL;
        float thrR;
        /// <summary>
        /// Holds two elements, indexed 0 and 1.
        /// </summary>
        float[] CaptN1s = new float[2];

        public delegate void StateChangedHandler();

        /// <summary>
        /// The values are explicit and not contiguous, so a new member needs its own explicit
        /// value.
        /// </summary>
        private enum RequestCode
        {
            SetObjectValue = 1,
            SetDisplayValue = 2,
            GetObjectValue = 3,
            RegisterForInput = 257,
            InputEvent = 129,
            DeviceList = 641,
            QueryAirplane = 770,
            GetAllObjects = 515,
            AddVirtualObject = 1027
        }

        /// <summary>
        /// Every value fits in the default int backing type.
        /// </summary>
        private enum ControlId
        {
            MCP = 1076887552,
            CaptEFIS = 1074790400,
            FOEFIS = 1075838976,
            ThrottlQuadrant = 813694976,
            Backlight = 814252289,
            Reverser1 = 813716225,
            Reverser2 = 813716226,
            Throttle1 = 813716227,
            Throttle2 = 813716228,
            TOGA = 813711361,
            ATPower = 814256129,
            AtPosition1 = 814236161,
            AtPosition2 = 814236162,
            Flaps = 813716229,
            Spoiler = 813716230,
            ParkingBrake = 813699587,
            ParkingBrakeLight = 814227969,
            ATDisconnect = 813711362,
            FuelCutoff1 = 813699585,
            FuelCutoff2 = 813699586,
            TrimMotorPower = 814256131,
            SpoilerPosition = 814236163,
            SpoilerPower = 814256130,
            TrimMotorDirection = 814235905,
            TrimIndicatorPower = 814256132,
            TrimIndicator = 814236164,
            EFIS_NAV1 = 4865,
            EFIS_NAV2 = 4866,
            EFIS_MODE = 9217,
            EFIS_ZOOM = 10242,
            EFIS_MINIMUMS_MODE = 8707,
            EFIS_BARO_MODE = 8708,
            EFIS_MINIMUMS_ENCODER = 12290,
            EFIS_BARO_ENCODER = 12289,
            Tiller = 1358976001,
        }

        internal static PanelConnection Current => _instance;

        internal PanelConnection(PortConfig settings, DevicePhase v, bool WaitForConnection)
        {
            // The scope carries settings and this owner, so the OnPulse and HandleDeployFromDown
            // handlers subscribed below can reach them.
            CallbackScope scope = new CallbackScope();
            scope.settings = settings;
            scope.owner = this;

            IPAddress = scope.settings.Host;
            Port = scope.settings.Port;
            this.settings = scope.settings;

            this.vendor = v;

            // Cleared before the read thread starts, so the wait loop below cannot see a stale
            // true.
            IsConnected = false;

            // Runs as a background thread, so it does not keep the process alive on exit.
            t_Read = new Thread(ReadBytes);
            t_Read.IsBackground = true;
            t_Read.Start();

            // These handlers are attached before the optional wait, so panel and navigator events
            // can fire while the constructor is still blocked.
            v.Navigator.ConfigChanged += OnConfigChanged;
            v.Panel.StatusChanged += OnStatusChanged;
            v.Panel.KeyStateChanged += OnKeyStateChanged;
            v.Panel.DisplayInhibitChanged += OnDisplayInhibitChanged;
            v.Panel.DisplayValueChanged += OnDisplayValueChanged;

            if (WaitForConnection)
            {
                // Polls every 100 ms with no timeout; it returns only when another thread sets
                // IsConnected or isClosed.
                while (!IsConnected && !isClosed)
                {
                    Thread.Sleep(100);
                }
            }

            // These subscriptions are made only after the wait, so pulse and mechanism events are
            // not handled before a connection when WaitForConnection is true.
            v.Tracker.ValueChanged += scope.OnPulse;
            HostBridge.Current.Mechanism.onRestow += OnRestow;
            HostBridge.Current.Mechanism.onDeployFromDown += scope.HandleDeployFromDown;
            HostBridge.Current.Mechanism.onDeployFromArm += OnDeployFromArm;

            _instance = this;
        }

        #region BYTEMANIPULATION
        /// <summary>
        /// Reads two bytes and converts them from network order to host order; for example, bytes
        /// 0x01 0x02 give 258.
        /// </summary>
        private short Int16()
        {
            return System.Net.IPAddress.NetworkToHostOrder(reader.ReadInt16());
        }
        /// <summary>
        /// The cast keeps the same bits, so a stream value of -1 becomes 65535.
        /// </summary>
        private ushort UInt16()
        {
            return (ushort)this.Int16();
        }
        /// <summary>
        /// Same bit-preserving cast at 32 bits; -1 becomes 4294967295, which covers ids above
        /// int.MaxValue.
        /// </summary>
        private uint UInt32()
        {
            return (uint)this.Int32();
        }
        private int Int32()
        {
            // Big-endian on the wire; on a little-endian host the four bytes are reversed.
            return System.Net.IPAddress.NetworkToHostOrder(reader.ReadInt32());
        }
        #endregion

        private sealed partial class CallbackScope
        {
            /// <summary>
            /// Set in the PanelConnection constructor before any of the scope's handlers are
            /// subscribed.
            /// </summary>
            public PanelConnection owner;
            public PortConfig settings;
        }
    }
}
