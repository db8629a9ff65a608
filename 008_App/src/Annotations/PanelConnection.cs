/*
 * Links the program to a cockpit-hardware bridge over TCP and converts between raw 32-bit control
 * identifiers and the program's knob, autopilot and nav-display enumerations. The constructor
 * builds lookup tables in both directions and copies the address and port from the options. It
 * starts a background read thread and subscribes to session and control events, and it can then
 * block until the link reports ready or closed. Only after that wait does it hook counter and
 * aircraft events and publish itself through Instance. The read helpers turn big-endian wire
 * values into host order.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Threading;
using System.Windows.Forms;

#endregion

using System.ServiceModel;
using System.Management;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace Annotations
{
    internal partial class PanelConnection : IStatusSource
    {
        #region Public static read-only data fields

        /// <summary>
        /// Returns the object the constructor last stored; it stays null until a constructor has
        /// run to its end, including any wait for readiness.
        /// </summary>
        internal static PanelConnection Instance { [MethodImpl(MethodImplOptions.NoInlining)] get { return instance; } }


        #endregion Public static read-only data fields

        #region Private data fields

        /// <summary>
        /// Copied from the options' Address in the constructor; serverPort below comes from Port
        /// the same way.
        /// </summary>
        private string serverAddress;
        private int serverPort;
        private Thread connectionThread;
        private Thread readThread;
        private TcpClient client;
        /// <summary>
        /// The ReadInt16 and ReadInt32 helpers read from this reader, so it must be set before any
        /// of them is called.
        /// </summary>
        private BinaryReader reader;
        private BinaryWriter writer;
        private ConnectionOptions settings;
        private SessionState session;
        private static PanelConnection instance;
        internal bool isEnabled;
        private bool isReady;
        /// <summary>
        /// Polled together with IsReady by the constructor's wait loop; either one becoming true
        /// ends the wait.
        /// </summary>
        internal bool isClosed;
        private bool isRegistered;
        private bool updatePending;
        private DateTime lastUpdate;
        private NotifyHandler stateChangedHandlers;
        /// <summary>
        /// Incoming identifier to knob. The outgoing knobEvents table uses the same low digits with
        /// 0x4038 in place of 0x4030, so COURSE1 arrives as 0x40303001 and is sent as 0x40383001.
        /// </summary>
        private Dictionary<uint, ControlDefinitions.KnobControl> knobsByEvent;
        private Dictionary<uint, ControlDefinitions.AutopilotControl> autopilotByEvent;
        private Dictionary<uint, ControlDefinitions.NavDisplayControl> navDisplayByEvent;
        /// <summary>
        /// Outgoing identifiers. The two autopilot tables cover different sets: FCCMA1 and FCCMA2
        /// appear only here, while SPEEDINTERVENTION, FD1, FD2 and DISENGAGE appear only in
        /// autopilotByEvent.
        /// </summary>
        private Dictionary<ControlDefinitions.AutopilotControl, uint> autopilotEvents;
        private Dictionary<ControlDefinitions.KnobControl, uint> knobEvents;
        /// <summary>
        /// Starts empty, so a knob without a recorded state has no entry until one is stored.
        /// </summary>
        private Dictionary<ControlDefinitions.KnobControl, bool> knobPressed;
        private float brightness;
        private float contrast;
        /// <summary>
        /// Sized to two entries in the constructor.
        /// </summary>
        private float[] axisValues;

        #endregion Private data fields

        #region Enumerations

        /// <summary>
        /// Some command codes fit in one byte (0x01, 0x02, 0x03, 0x81) and others use two (0x0101,
        /// 0x0203).
        /// </summary>
        private enum BridgeCommand
        {
            RegisterForInput = 0x0101,
            QueryAirplane = 0x0302,
            SetDisplayValue = 0x02,
            GetObjectValue = 0x03,
            SetObjectValue = 0x01,
            InputEvent = 0x81,
            GetAllObjects = 0x0203,
            DeviceList = 0x0281,
            AddVirtualObject = 0x0403
        }

        /// <summary>
        /// Group values such as MCP 0x40300000 share their high digits with the identifiers of that
        /// group, like the 0x4030 prefix on the MCP knob keys.
        /// </summary>
        private enum CockpitControl : int
        {
            MCP = 0x40300000,
            CaptEFIS = 0x40100000,
            FOEFIS = 0x40200000,
            ThrottlQuadrant = 0x30800000,
            Backlight = 0x30888101,
            Reverser1 = 0x30805301,
            Reverser2 = 0x30805302,
            Throttle1 = 0x30805303,
            Throttle2 = 0x30805304,
            TOGA = 0x30804001,
            ATPower = 0x30889001,
            AtPosition1 = 0x30884201,
            AtPosition2 = 0x30884202,
            Flaps = 0x30805305,
            Spoiler = 0x30805306,
            ParkingBrake = 0x30801203,
            ParkingBrakeLight = 0x30882201,
            ATDisconnect = 0x30804002,
            FuelCutoff1 = 0x30801201,
            FuelCutoff2 = 0x30801202,
            TrimMotorPower = 0x30889003,
            SpoilerPosition = 0x30884203,
            SpoilerPower = 0x30889002,
            TrimMotorDirection = 0x30884101,
            TrimIndicatorPower = 0x30889004,
            TrimIndicator = 0x30884204,
            EFIS_NAV1 = 0x1301,
            EFIS_NAV2 = 0x1302,
            EFIS_MODE = 0x2401,
            EFIS_ZOOM = 0x2802,
            EFIS_MINIMUMS_MODE = 0x2203,
            EFIS_BARO_MODE = 0x2204,
            EFIS_MINIMUMS_ENCODER = 0x3002,
            EFIS_BARO_ENCODER = 0x3001,
            Tiller = 0x51005401
        }

        #endregion Enumerations

        #region Public delegates

        /// <summary>
        /// Parameterless callback type; stateChangedHandlers holds handlers of this type.
        /// </summary>
        public delegate void NotifyHandler();


        #endregion Public delegates

        #region Constructor

        /// <summary>
        /// With waitForReady true the constructor polls every 100 ms. The loop ends only when
        /// IsReady or isClosed becomes true, which has to happen on another thread such as the read
        /// thread started below.
        /// </summary>
        internal PanelConnection(ConnectionOptions options, SessionState sessionState, bool waitForReady)
        {
            // With DateTime.MinValue, the time since the last update is as large as possible
            // before a first update is recorded.
            lastUpdate = DateTime.MinValue;

            // Index initializers assign through the indexer, so a repeated key replaces the
            // earlier entry instead of throwing.
            knobsByEvent = new Dictionary<uint, ControlDefinitions.KnobControl>
            {
                [0x40303001u] = ControlDefinitions.KnobControl.COURSE1,
                [0x40303002u] = ControlDefinitions.KnobControl.SPEED,
                [0x40303003u] = ControlDefinitions.KnobControl.HEADING,
                [0x40303004u] = ControlDefinitions.KnobControl.ALT,
                [0x40303005u] = ControlDefinitions.KnobControl.VS,
                [0x40303006u] = ControlDefinitions.KnobControl.COURSE2
            };

            autopilotByEvent = new Dictionary<uint, ControlDefinitions.AutopilotControl>
            {
                [0x40304001u] = ControlDefinitions.AutopilotControl.N1,
                [0x40304002u] = ControlDefinitions.AutopilotControl.SPEED,
                [0x40304003u] = ControlDefinitions.AutopilotControl.LVLCHANGE,
                [0x40304004u] = ControlDefinitions.AutopilotControl.VNAV,
                [0x40304005u] = ControlDefinitions.AutopilotControl.CO,
                [0x40304006u] = ControlDefinitions.AutopilotControl.HEADINGSEL,
                [0x40304007u] = ControlDefinitions.AutopilotControl.LNAV,
                [0x40304008u] = ControlDefinitions.AutopilotControl.VORLOC,
                [0x40304009u] = ControlDefinitions.AutopilotControl.APPROACH,
                [0x4030400Au] = ControlDefinitions.AutopilotControl.ALTHOLD,
                [0x4030400Bu] = ControlDefinitions.AutopilotControl.VERTICALSPEED,
                [0x4030400Cu] = ControlDefinitions.AutopilotControl.CMD1,
                [0x4030400Du] = ControlDefinitions.AutopilotControl.CWS1,
                [0x4030400Eu] = ControlDefinitions.AutopilotControl.CMD2,
                [0x4030400Fu] = ControlDefinitions.AutopilotControl.CWS2,
                [0x40304010u] = ControlDefinitions.AutopilotControl.SPEEDINTERVENTION,
                [0x40301201u] = ControlDefinitions.AutopilotControl.AT,
                [0x40301202u] = ControlDefinitions.AutopilotControl.FD1,
                [0x40301203u] = ControlDefinitions.AutopilotControl.FD2,
                [0x40301204u] = ControlDefinitions.AutopilotControl.DISENGAGE
            };

            // These keys are 16-bit values, unlike the 0x4030 identifiers above. The listed order
            // (0x400D before 0x400C) does not affect lookups.
            navDisplayByEvent = new Dictionary<uint, ControlDefinitions.NavDisplayControl>
            {
                [0x4001u] = ControlDefinitions.NavDisplayControl.FPV,
                [0x4002u] = ControlDefinitions.NavDisplayControl.Meters,
                [0x4003u] = ControlDefinitions.NavDisplayControl.Wxr,
                [0x4004u] = ControlDefinitions.NavDisplayControl.Stations,
                [0x4005u] = ControlDefinitions.NavDisplayControl.Waypoints,
                [0x4006u] = ControlDefinitions.NavDisplayControl.Airports,
                [0x4007u] = ControlDefinitions.NavDisplayControl.Data,
                [0x4008u] = ControlDefinitions.NavDisplayControl.Pos,
                [0x4009u] = ControlDefinitions.NavDisplayControl.Terrain,
                [0x400Au] = ControlDefinitions.NavDisplayControl.Zoom,
                [0x400Bu] = ControlDefinitions.NavDisplayControl.Traffic,
                [0x400Du] = ControlDefinitions.NavDisplayControl.MinimumsReset,
                [0x400Cu] = ControlDefinitions.NavDisplayControl.Std
            };

            autopilotEvents = new Dictionary<ControlDefinitions.AutopilotControl, uint>
            {
                [ControlDefinitions.AutopilotControl.ALTHOLD] = 0x4038210Bu,
                [ControlDefinitions.AutopilotControl.APPROACH] = 0x4038210Au,
                [ControlDefinitions.AutopilotControl.AT] = 0x40382301u,
                [ControlDefinitions.AutopilotControl.CMD1] = 0x4038210Du,
                [ControlDefinitions.AutopilotControl.CMD2] = 0x4038210Fu,
                [ControlDefinitions.AutopilotControl.CWS1] = 0x4038210Eu,
                [ControlDefinitions.AutopilotControl.CWS2] = 0x40382110u,
                [ControlDefinitions.AutopilotControl.FCCMA1] = 0x40382502u,
                [ControlDefinitions.AutopilotControl.FCCMA2] = 0x40382511u,
                [ControlDefinitions.AutopilotControl.HEADINGSEL] = 0x40382107u,
                [ControlDefinitions.AutopilotControl.LNAV] = 0x40382108u,
                [ControlDefinitions.AutopilotControl.LVLCHANGE] = 0x40382105u,
                [ControlDefinitions.AutopilotControl.N1] = 0x40382103u,
                [ControlDefinitions.AutopilotControl.SPEED] = 0x40382104u,
                [ControlDefinitions.AutopilotControl.VERTICALSPEED] = 0x4038210Cu,
                [ControlDefinitions.AutopilotControl.VNAV] = 0x40382106u,
                [ControlDefinitions.AutopilotControl.VORLOC] = 0x40382109u
            };

            knobEvents = new Dictionary<ControlDefinitions.KnobControl, uint>
            {
                [ControlDefinitions.KnobControl.COURSE1] = 0x40383001u,
                [ControlDefinitions.KnobControl.SPEED] = 0x40383002u,
                [ControlDefinitions.KnobControl.HEADING] = 0x40383003u,
                [ControlDefinitions.KnobControl.ALT] = 0x40383004u,
                [ControlDefinitions.KnobControl.VS] = 0x40383005u,
                [ControlDefinitions.KnobControl.COURSE2] = 0x40383006u
            };

            knobPressed = new Dictionary<ControlDefinitions.KnobControl, bool>();
            axisValues = new float[2];

            // The handlers subscribed later from this object reach the connection through owner,
            // so owner and settings are filled in here first.
            var callbacks = new ConnectionCallbacks
            {
                settings = options,
                owner = this
            };

            // callbacks.settings is the same options reference passed in, so these reads equal
            // options.Address and options.Port.
            serverAddress = callbacks.settings.Address;
            serverPort = callbacks.settings.Port;
            settings = callbacks.settings;
            session = sessionState;
            // Cleared before the read thread starts so the wait loop cannot exit on a leftover
            // ready state.
            IsReady = false;

            // As a background thread it does not keep the process alive once the foreground
            // threads end.
            readThread = new Thread(ReadLoop) { IsBackground = true };
            readThread.Start();

            // These handlers are attached before the wait, so control events can reach this object
            // while it is still waiting and before Instance returns it.
            sessionState.Session.SessionStopped += OnSessionStopped;
            sessionState.Controls.MasterChanged += OnMasterChanged;
            sessionState.Controls.AutopilotChanged += OnAutopilotChanged;
            sessionState.Controls.KnobStateChanged += OnKnobStateChanged;
            sessionState.Controls.KnobChanged += OnKnobChanged;

            if (waitForReady)
            {
                while (!IsReady && !isClosed)
                    Thread.Sleep(100);
            }

            // Counter and aircraft handlers are attached only after the wait has ended, whether it
            // ended by readiness or by closing.
            sessionState.Counters.CounterChanged += callbacks.OnCounterChanged;

            // AircraftLink.Instance must already exist here, since its AircraftEvents is read
            // without a null check.
            var aircraftEvents = AircraftLink.Instance.AircraftEvents;
            aircraftEvents.onRestow += OnRestow;
            aircraftEvents.onDeployFromDown += callbacks.OnWarningCleared;
            aircraftEvents.onDeployFromArm += OnDeployFromArm;

            // Assigned last, so Instance does not return this object until every subscription
            // above is in place.
            instance = this;
        }

        #endregion Constructor

        #region Nested types

        private sealed partial class ConnectionCallbacks
        {
            /// <summary>
            /// Back reference used by the handlers that callbacks supplies to the counter and
            /// aircraft events.
            /// </summary>
            public PanelConnection owner;

            public ConnectionOptions settings;

            /// <summary>
            /// Empty constructor; the constructor of PanelConnection sets both fields through an
            /// object initializer.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public ConnectionCallbacks()
            {
            }
        }

        #endregion Nested types

        #region Service Methods

        /// <summary>
        /// Reads two bytes and converts them from big-endian network order; bytes 0x01 0x02 give
        /// 0x0102, which is 258, on a little-endian host.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private short ReadInt16() { return IPAddress.NetworkToHostOrder(reader.ReadInt16()); }

        /// <summary>
        /// The cast keeps the bit pattern, so a signed -1 (0xFFFF) becomes 65535.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ushort ReadUInt16() { return (ushort)ReadInt16(); }

        /// <summary>
        /// The cast keeps the bit pattern of the host-order value, so 0xFFFFFFFF read as -1 becomes
        /// 4294967295.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private uint ReadUInt32() { return (uint)ReadInt32(); }

        /// <summary>
        /// Same byte-order conversion as ReadInt16, applied to four bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int ReadInt32() { return IPAddress.NetworkToHostOrder(reader.ReadInt32()); }

        #endregion Service Methods
    }
}
