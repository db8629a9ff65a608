/*
 * Part of a TCP client that links the flight panel model to a panel server. The constructor copies
 * settings from the config and starts a background thread running the receive loop. It then
 * subscribes handlers to autothrottle, FCU, trim and controller events, can block until the client
 * is ready or shut down, and publishes itself as the static instance. The lookup tables turn
 * incoming numeric object ids into selector, button and display option enums, and turn enums back
 * into lamp and display ids. The helpers read big-endian integers from the stream reader.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;

namespace FlightDataBridge
{
    internal partial class SimPanelClient : IFloatRegister
    {
        private string configPath;
        private int serverPort;
        private Thread connectThread;
        private Thread receiveThread;
        private TcpClient tcpClient;
        private BinaryReader reader;
        private BinaryWriter writer;
        private ControlPanel config;
        private McpPanelCallback flight;

        #region Singleton
        /// <summary>
        /// Holds the most recently constructed client and stays null until a constructor finishes.
        /// </summary>
        private static SimPanelClient instance;

        internal static SimPanelClient Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// With waitForConnection set, this blocks the calling thread until IsReady or IsShutdown
        /// turns true. Only code inside this class can set IsReady because its setter is private,
        /// so the constructor never returns if neither flag changes.
        /// </summary>
        internal SimPanelClient(ControlPanel config, McpPanelCallback flight, bool waitForConnection = false)
        {
            this.configPath = config.ConfigPath;
            // serverPort is taken from the Width value of the passed config.
            this.serverPort = config.Width;
            this.config = config;
            this.flight = flight;
            this.IsReady = false;

            // The receive thread starts before any handlers are attached and before the instance
            // is published. As a background thread it does not keep the process alive on exit.
            receiveThread = new System.Threading.Thread(this.RunReceiveLoop);
            receiveThread.IsBackground = true;
            receiveThread.Start();

            // These panel and autothrottle handlers are attached before the wait, so events raised
            // while connecting already reach this client.
            flight.autothrottle.RefreshCallback += OnRefreshRequested;
            flight.fcuPanel.ArmStatusChanged += OnPowerStateChanged;
            flight.fcuPanel.AutopilotKeyChanged += OnAutopilotModeChanged;
            flight.fcuPanel.DisplayInhibitChanged += OnParamStateChanged;
            flight.fcuPanel.DisplayValueChanged += OnParamValueChanged;

            // Polling runs in 100 ms steps. If the client becomes ready after 350 ms, the loop
            // sleeps four times and returns at about 400 ms.
            if (waitForConnection)
            {
                while (!IsReady && !IsShutdown)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }

            // Trim and controller handlers are attached only after the wait, so they cannot fire
            // while the connection is still pending.
            flight.trimController.ValueChanged += OnFrameTick;

            // MainForm.Instance and its Controller must already exist when this runs, or
            // construction fails with a null reference.
            MainForm.Instance.Controller.onRestow += OnRestow;
            MainForm.Instance.Controller.onDeployFromDown += OnDeployFromDown;
            MainForm.Instance.Controller.onDeployFromArm += OnDeployFromArm;

            // Assigned last, so Instance only ever exposes a client whose subscriptions are done.
            // Building a second client replaces the reference, but the first one's subscriptions
            // stay attached.
            instance = this;
        }
        #endregion


        public event PanelUpdatedHandler PanelUpdated;

        internal bool IsRunning;
        private bool isReady;
        public bool IsReady
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isReady;
            }
            private set
            {
                isReady = value;
            }
        }
        /// <summary>
        /// Besides IsReady, this is the second flag that ends the constructor's wait loop.
        /// </summary>
        internal bool IsShutdown;

        private bool isConnecting;
        private bool isRegistered;
        /// <summary>
        /// MinValue marks that no heartbeat time has been recorded yet.
        /// </summary>
        private System.DateTime lastHeartbeat = System.DateTime.MinValue;

        public delegate void PanelUpdatedHandler();

        #region Command IDs
        
        /// <summary>
        /// Numeric object ids for panel controls and indicators, grouped by panel and kept exactly
        /// as the protocol uses them.
        /// </summary>
        private enum PanelControl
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
            
            Tiller = 1358976001
        }

        #endregion
        /// <summary>
        /// Message type codes used in the exchange with the server.
        /// </summary>
        private enum DeviceCommand
        {
            RegisterForInput = 0x101,
            QueryAirplane = 0x302,
            SetDisplayValue = 0x2,
            GetObjectValue = 0x3,
            SetObjectValue = 0x1,
            InputEvent = 0x81,
            GetAllObjects = 0x203,
            DeviceList = 0x281,
            AddVirtualObject = 0x403,
        }

        private float floatValue;
        private float preciseValue;
        /// <summary>
        /// Sized for two entries; indexes 0 and 1 are the only valid ones.
        /// </summary>
        private float[] indexedValues = new float[2];

        /// <summary>
        /// Translates incoming selector ids into FCU selectors; for example 1076899843 gives
        /// HEADING. An id missing from this table has no selector, and the indexer would throw
        /// KeyNotFoundException for it.
        /// </summary>
        private Dictionary<uint, FcuPanel.FcuSelector> selectorsById = new Dictionary<uint, FcuPanel.FcuSelector>()
        {
            { 1076899841u, FcuPanel.FcuSelector.COURSE1 },
            { 1076899842u, FcuPanel.FcuSelector.SPEED },
            { 1076899843u, FcuPanel.FcuSelector.HEADING },
            { 1076899844u, FcuPanel.FcuSelector.ALT },
            { 1076899845u, FcuPanel.FcuSelector.VS },
            { 1076899846u, FcuPanel.FcuSelector.COURSE2 }
        };
        /// <summary>
        /// Incoming button ids come from two ranges: one for the mode keys and CMD/CWS, and a
        /// separate one for AT, FD1, FD2 and DISENGAGE.
        /// </summary>
        private Dictionary<uint, FcuPanel.AutopilotButton> buttonsById = new Dictionary<uint, FcuPanel.AutopilotButton>()
        {
            { 1076903937u, FcuPanel.AutopilotButton.N1 },
            { 1076903938u, FcuPanel.AutopilotButton.SPEED },
            { 1076903939u, FcuPanel.AutopilotButton.LVLCHANGE },
            { 1076903940u, FcuPanel.AutopilotButton.VNAV },
            { 1076903941u, FcuPanel.AutopilotButton.CO },
            { 1076903942u, FcuPanel.AutopilotButton.HEADINGSEL },
            { 1076903943u, FcuPanel.AutopilotButton.LNAV },
            { 1076903944u, FcuPanel.AutopilotButton.VORLOC },
            { 1076903945u, FcuPanel.AutopilotButton.APPROACH },
            { 1076903946u, FcuPanel.AutopilotButton.ALTHOLD },
            { 1076903947u, FcuPanel.AutopilotButton.VERTICALSPEED },
            { 1076903948u, FcuPanel.AutopilotButton.CMD1 },
            { 1076903949u, FcuPanel.AutopilotButton.CWS1 },
            { 1076903950u, FcuPanel.AutopilotButton.CMD2 },
            { 1076903951u, FcuPanel.AutopilotButton.CWS2 },
            { 1076903952u, FcuPanel.AutopilotButton.SPEEDINTERVENTION },
            { 1076892161u, FcuPanel.AutopilotButton.AT },
            { 1076892162u, FcuPanel.AutopilotButton.FD1 },
            { 1076892163u, FcuPanel.AutopilotButton.FD2 },
            { 1076892164u, FcuPanel.AutopilotButton.DISENGAGE }
        };
        /// <summary>
        /// The order of entries does not matter for lookup, but a repeated key in any of these
        /// initializers would throw ArgumentException when the object is built.
        /// </summary>
        private Dictionary<uint, FcuPanel.NavDisplayOption> displayOptionsById = new Dictionary<uint, FcuPanel.NavDisplayOption>()
        {
            { 16385u, FcuPanel.NavDisplayOption.FPV },
            { 16386u, FcuPanel.NavDisplayOption.Meters },
            { 16387u, FcuPanel.NavDisplayOption.Wxr },
            { 16388u, FcuPanel.NavDisplayOption.Stations },
            { 16389u, FcuPanel.NavDisplayOption.Waypoints },
            { 16390u, FcuPanel.NavDisplayOption.Airports },
            { 16391u, FcuPanel.NavDisplayOption.Data },
            { 16392u, FcuPanel.NavDisplayOption.Pos },
            { 16393u, FcuPanel.NavDisplayOption.Terrain },
            { 16394u, FcuPanel.NavDisplayOption.Zoom },
            { 16395u, FcuPanel.NavDisplayOption.Traffic },
            { 16397u, FcuPanel.NavDisplayOption.MinimumsReset },
            { 16396u, FcuPanel.NavDisplayOption.Std }
        };

        /// <summary>
        /// Covers only buttons that have a lamp. CO, FD1, FD2, SPEEDINTERVENTION and DISENGAGE have
        /// no entry, while FCCMA1 and FCCMA2 appear here but not in buttonsById.
        /// </summary>
        private Dictionary<FcuPanel.AutopilotButton, UInt32> buttonLampIds = new Dictionary<FcuPanel.AutopilotButton, UInt32>()
        {
            { FcuPanel.AutopilotButton.ALTHOLD, 1077420299u },
            { FcuPanel.AutopilotButton.APPROACH, 1077420298u },
            { FcuPanel.AutopilotButton.AT, 1077420801u },
            { FcuPanel.AutopilotButton.CMD1, 1077420301u },
            { FcuPanel.AutopilotButton.CMD2, 1077420303u },
            { FcuPanel.AutopilotButton.CWS1, 1077420302u },
            { FcuPanel.AutopilotButton.CWS2, 1077420304u },
            { FcuPanel.AutopilotButton.FCCMA1, 1077421314u },
            { FcuPanel.AutopilotButton.FCCMA2, 1077421329u },
            { FcuPanel.AutopilotButton.HEADINGSEL, 1077420295u },
            { FcuPanel.AutopilotButton.LNAV, 1077420296u },
            { FcuPanel.AutopilotButton.LVLCHANGE, 1077420293u },
            { FcuPanel.AutopilotButton.N1, 1077420291u },
            { FcuPanel.AutopilotButton.SPEED, 1077420292u },
            { FcuPanel.AutopilotButton.VERTICALSPEED, 1077420300u },
            { FcuPanel.AutopilotButton.VNAV, 1077420294u },
            { FcuPanel.AutopilotButton.VORLOC, 1077420297u }
        };
        /// <summary>
        /// Display ids for each selector, covering the same six selectors as selectorsById but in a
        /// separate id range.
        /// </summary>
        private Dictionary<FcuPanel.FcuSelector, UInt32> selectorDisplayIds = new Dictionary<FcuPanel.FcuSelector, UInt32>()
        {
            { FcuPanel.FcuSelector.COURSE1, 1077424129u },
            { FcuPanel.FcuSelector.SPEED, 1077424130u },
            { FcuPanel.FcuSelector.HEADING, 1077424131u },
            { FcuPanel.FcuSelector.ALT, 1077424132u },
            { FcuPanel.FcuSelector.VS, 1077424133u },
            { FcuPanel.FcuSelector.COURSE2, 1077424134u }
        };
        /// <summary>
        /// Starts empty, so a selector has no recorded state until something stores one.
        /// </summary>
        private Dictionary<FcuPanel.FcuSelector, bool> selectorStates = new Dictionary<FcuPanel.FcuSelector, bool>();

        /// <summary>
        /// BinaryReader reads little-endian, and NetworkToHostOrder swaps the bytes on a
        /// little-endian host. For example, the bytes 0x01 0x02 give 0x0102, which is 258.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private short ReadNetworkInt16() { return IPAddress.NetworkToHostOrder(this.reader.ReadInt16());}
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ushort ReadNetworkUInt16() { return (ushort)this.ReadNetworkInt16(); }
        /// <summary>
        /// In an unchecked context the cast keeps the bit pattern, so a signed -1 becomes
        /// 4294967295.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private uint ReadNetworkUInt32() { return (uint)this.ReadNetworkInt32(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int ReadNetworkInt32() { return IPAddress.NetworkToHostOrder(this.reader.ReadInt32()); }
    }
}
