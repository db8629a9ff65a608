/*
 * Receives callbacks from the remote cockpit service, since it implements both IMCPCallback and
 * IRemotecontrolCallback, and routes them into panel-side helpers and shared state. Most callbacks
 * store pushed data (cockpit config, IAN data, VNAV operation, go-around speed) in fields for
 * other code to read. Others forward directly to the FCU panel, the trim monitor or MainForm.
 * Static lookup tables translate remote control items into FCU buttons, display options and
 * selectors, and translate FCU buttons back into indicator items. The constructor stores the
 * client and monitor, builds helpers that receive this instance, subscribes to FCU events, then
 * calls ResetBindings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Numerics;
using ObdeTro;
using System.Media;
using System.ServiceModel;
using CockpitSetupItemsEnum = ObdeTro.CockpitSetupItemsEnum;
using RemoteControlEnum = ObdeTro.RemoteControlEnum;

namespace FlightDataBridge
{
    internal partial class McpPanelCallback : IMCPCallback, IRemotecontrolCallback
    {
        /// <summary>
        /// Holds DateTime.MinValue, the earliest representable time, until an update time is
        /// recorded.
        /// </summary>
        internal DateTime lastUpdateTime = DateTime.MinValue;

        internal bool isSyncEnabled = true;

        internal bool isPanelPowered = true;

        /// <summary>
        /// Static, so one value is shared by every instance; changing it affects all callbacks, not
        /// just one.
        /// </summary>
        public static int UpdateIntervalMs = 50000;

        internal bool needsFullRefresh = true;

        /// <summary>
        /// Two slots, both zero until written.
        /// </summary>
        internal short[] rawTrimValues = new short[2];

        internal double throttleLimitPercent = 100.0;

        /// <summary>
        /// Four flags, all false at construction.
        /// </summary>
        internal bool[] tqFlagStates = new bool[4];

        /// <summary>
        /// The readonly modifier fixes only the array reference; its four elements could still be
        /// overwritten.
        /// </summary>
        private static readonly double[] polynomialCoefficients = new double[4]
        {
            15.38578682,
            -0.1393190913,
            0.0004409430721,
            -4.678594122E-07
        };

        /// <summary>
        /// The leg fields are cleared and the client and monitor stored before the helpers are
        /// given this instance. That way those fields are already assigned if a helper reads them
        /// while being constructed.
        /// </summary>
        internal McpPanelCallback(FlightDataClient client, SecondaryMonitor monitor)
        {
            NextLnavLeg = null;
            ActiveLnavLeg = null;
            simulationContext = client;
            flightDataSource = monitor;
            autothrottle = new NavigationIndicator(this);
            controlLaw = new ControlLaw(this);
            trimController = new ValueMonitor(this);
            fcuPanel = new FcuPanel(this);
            panelState = new RateController();
            fcuPanel.AutopilotKeyChanged += OnAutopilotKeyChanged;
            // Both handlers hang off the same event and run in subscription order:
            // OnAutopilotKeyChanged first, then OnRemoteButtonChanged.
            fcuPanel.AutopilotKeyChanged += OnRemoteButtonChanged;
            fcuPanel.DisplayValueChanged += OnFmaSelectionChanged;
            fcuPanel.DisplayInhibitChanged += OnDisplayInhibitChanged;
            // Runs after the event subscriptions; the display inhibit handler calls the same
            // method again whenever that event fires.
            ResetBindings();
        }

        /// <summary>
        /// Null until pushConfig assigns it. The setter keeps the caller's dictionary reference
        /// rather than a copy, so later changes the caller makes to that dictionary show up here.
        /// </summary>
        internal System.Collections.Generic.Dictionary<CockpitSetupItemsEnum, int> CockpitSetup
        {
            get
            {
                return cockpitConfig;
            }
            set
            {
                cockpitConfig = value;
            }
        }

        public enum AutopilotMode
        {
            Manual = 0,
            CWS = 1,
            CMD = 2
        }

        /// <summary>
        /// Resolved through MainForm.Instance on every read, so it always returns the form's
        /// current Notifier, and MainForm.Instance must already be set.
        /// </summary>
        internal IFlightControl SystemStatus
        {
            get
            {
                return MainForm.Instance.Notifier;
            }
        }

        internal LNAVLeg ActiveLnavLeg
        {
            get
            {
                return activeLnavLeg;
            }
            set
            {
                activeLnavLeg = value;
            }
        }

        internal LNAVLeg NextLnavLeg
        {
            get
            {
                return nextLnavLeg;
            }
            set
            {
                nextLnavLeg = value;
            }
        }

        /// <summary>
        /// Element 0 of PositionVector is read as latitude; Longitude below reads element 1.
        /// </summary>
        public double Latitude
        {
            get
            {
                return PositionVector[0];
            }
        }

        public double Longitude
        {
            get
            {
                return PositionVector[1];
            }
        }

        /// <summary>
        /// Returns the FCU panel's SelectedSpeedDigits value unchanged.
        /// </summary>
        public int PitchMode
        {
            get
            {
                return fcuPanel.SelectedSpeedDigits;
            }
        }

        /// <summary>
        /// Replaces any previously pushed operation; only the latest one is kept.
        /// </summary>
        public void pushVNAVOP(VNAVOP VNAVOp)
        {
            vnavOp = VNAVOp;
        }

        internal bool isCwsActive;

        internal VNAVOP vnavOp;

        internal int gaSpeed;

        /// <summary>
        /// Throttle quadrant switch items mapped to FCU buttons; only TOGA and autothrottle
        /// disengage have entries.
        /// </summary>
        private static readonly Dictionary<RemoteControlEnum, FcuPanel.AutopilotButton> throttleButtonMap = new Dictionary<RemoteControlEnum, FcuPanel.AutopilotButton>()
        {
            { RemoteControlEnum.S_TQ_TOGA, FcuPanel.AutopilotButton.TOGA },
            { RemoteControlEnum.S_TQ_AT_DISENGAGE, FcuPanel.AutopilotButton.ATDISENGAGE },
        };

        /// <summary>
        /// MCP push-button items mapped to their FCU buttons, one entry per button.
        /// </summary>
        private static readonly Dictionary<RemoteControlEnum, FcuPanel.AutopilotButton> mcpButtonMap = new Dictionary<RemoteControlEnum, FcuPanel.AutopilotButton>()
        {
            { RemoteControlEnum.S_MCP_N1, FcuPanel.AutopilotButton.N1 },
            { RemoteControlEnum.S_MCP_SPEED, FcuPanel.AutopilotButton.SPEED },
            { RemoteControlEnum.S_MCP_VNAV, FcuPanel.AutopilotButton.VNAV },
            { RemoteControlEnum.S_MCP_LVLCHANGE, FcuPanel.AutopilotButton.LVLCHANGE },
            { RemoteControlEnum.S_MCP_HDG_SEL, FcuPanel.AutopilotButton.HEADINGSEL },
            { RemoteControlEnum.S_MCP_LNAV, FcuPanel.AutopilotButton.LNAV },
            { RemoteControlEnum.S_MCP_VORLOC, FcuPanel.AutopilotButton.VORLOC },
            { RemoteControlEnum.S_MCP_APP, FcuPanel.AutopilotButton.APPROACH },
            { RemoteControlEnum.S_MCP_ALTHOLD, FcuPanel.AutopilotButton.ALTHOLD },
            { RemoteControlEnum.S_MCP_VS, FcuPanel.AutopilotButton.VERTICALSPEED },
            { RemoteControlEnum.S_MCP_CMDA, FcuPanel.AutopilotButton.CMD1 },
            { RemoteControlEnum.S_MCP_CMDB, FcuPanel.AutopilotButton.CMD2 },
            { RemoteControlEnum.S_MCP_CWSA, FcuPanel.AutopilotButton.CWS1 },
            { RemoteControlEnum.S_MCP_CWSB, FcuPanel.AutopilotButton.CWS2 },
            { RemoteControlEnum.S_MCP_CO, FcuPanel.AutopilotButton.CO },
            { RemoteControlEnum.S_MCP_SI, FcuPanel.AutopilotButton.SPEEDINTERVENTION },
            { RemoteControlEnum.S_MCP_AI, FcuPanel.AutopilotButton.ALTINTERVENTION },
        };

        /// <summary>
        /// Switch-type MCP items (flight directors, autothrottle arm, autopilot disengage), kept
        /// apart from the push-button table.
        /// </summary>
        private static readonly Dictionary<RemoteControlEnum, FcuPanel.AutopilotButton> mcpSwitchMap = new Dictionary<RemoteControlEnum, FcuPanel.AutopilotButton>()
        {
            { RemoteControlEnum.S_MCP_FD1, FcuPanel.AutopilotButton.FD1 },
            { RemoteControlEnum.S_MCP_FD2, FcuPanel.AutopilotButton.FD2 },
            { RemoteControlEnum.S_MCP_AT, FcuPanel.AutopilotButton.AT },
            { RemoteControlEnum.S_MCP_AP_DISENGAGE, FcuPanel.AutopilotButton.DISENGAGE },
        };

        /// <summary>
        /// Captain-side EFIS items. The first officer table below maps the same thirteen display
        /// options from the EFIS2 items.
        /// </summary>
        private static readonly Dictionary<RemoteControlEnum, FcuPanel.NavDisplayOption> efis1OptionMap = new Dictionary<RemoteControlEnum, FcuPanel.NavDisplayOption>()
        {
            { RemoteControlEnum.S_EFIS1_ARPT, FcuPanel.NavDisplayOption.Airports },
            { RemoteControlEnum.S_EFIS1_BAROSTD, FcuPanel.NavDisplayOption.Std },
            { RemoteControlEnum.S_EFIS1_CTR, FcuPanel.NavDisplayOption.Zoom },
            { RemoteControlEnum.S_EFIS1_DATA, FcuPanel.NavDisplayOption.Data },
            { RemoteControlEnum.S_EFIS1_FPV, FcuPanel.NavDisplayOption.FPV },
            { RemoteControlEnum.S_EFIS1_METERS, FcuPanel.NavDisplayOption.Meters },
            { RemoteControlEnum.S_EFIS1_MINSRESET, FcuPanel.NavDisplayOption.MinimumsReset },
            { RemoteControlEnum.S_EFIS1_POS, FcuPanel.NavDisplayOption.Pos },
            { RemoteControlEnum.S_EFIS1_STA, FcuPanel.NavDisplayOption.Stations },
            { RemoteControlEnum.S_EFIS1_TERR, FcuPanel.NavDisplayOption.Terrain },
            { RemoteControlEnum.S_EFIS1_TFC, FcuPanel.NavDisplayOption.Traffic },
            { RemoteControlEnum.S_EFIS1_WPT, FcuPanel.NavDisplayOption.Waypoints },
            { RemoteControlEnum.S_EFIS1_WXR, FcuPanel.NavDisplayOption.Wxr },
        };

        private static readonly Dictionary<RemoteControlEnum, FcuPanel.NavDisplayOption> efis2OptionMap = new Dictionary<RemoteControlEnum, FcuPanel.NavDisplayOption>()
        {
            { RemoteControlEnum.S_EFIS2_ARPT, FcuPanel.NavDisplayOption.Airports },
            { RemoteControlEnum.S_EFIS2_BAROSTD, FcuPanel.NavDisplayOption.Std },
            { RemoteControlEnum.S_EFIS2_CTR, FcuPanel.NavDisplayOption.Zoom },
            { RemoteControlEnum.S_EFIS2_DATA, FcuPanel.NavDisplayOption.Data },
            { RemoteControlEnum.S_EFIS2_FPV, FcuPanel.NavDisplayOption.FPV },
            { RemoteControlEnum.S_EFIS2_METERS, FcuPanel.NavDisplayOption.Meters },
            { RemoteControlEnum.S_EFIS2_MINSRESET, FcuPanel.NavDisplayOption.MinimumsReset },
            { RemoteControlEnum.S_EFIS2_POS, FcuPanel.NavDisplayOption.Pos },
            { RemoteControlEnum.S_EFIS2_STA, FcuPanel.NavDisplayOption.Stations },
            { RemoteControlEnum.S_EFIS2_TERR, FcuPanel.NavDisplayOption.Terrain },
            { RemoteControlEnum.S_EFIS2_TFC, FcuPanel.NavDisplayOption.Traffic },
            { RemoteControlEnum.S_EFIS2_WPT, FcuPanel.NavDisplayOption.Waypoints },
            { RemoteControlEnum.S_EFIS2_WXR, FcuPanel.NavDisplayOption.Wxr },
        };

        /// <summary>
        /// Value-type MCP items mapped to the FCU selector whose value they carry, covering
        /// altitude, heading, speed, vertical speed and both courses.
        /// </summary>
        private static readonly Dictionary<RemoteControlEnum, FcuPanel.FcuSelector> selectorMap = new Dictionary<RemoteControlEnum, FcuPanel.FcuSelector>()
        {
            { RemoteControlEnum.V_MCP_ALT, FcuPanel.FcuSelector.ALT },
            { RemoteControlEnum.V_MCP_HEADING, FcuPanel.FcuSelector.HEADING },
            { RemoteControlEnum.V_MCP_SPEED, FcuPanel.FcuSelector.SPEED },
            { RemoteControlEnum.V_MCP_VS, FcuPanel.FcuSelector.VS },
            { RemoteControlEnum.V_MSP_CRS1, FcuPanel.FcuSelector.COURSE1 },
            { RemoteControlEnum.V_MCP_CRS2, FcuPanel.FcuSelector.COURSE2 },
        };

        /// <summary>
        /// Runs the other way, from FCU button to indicator item. FCCMA1 and FCCMA2 appear only
        /// here and in no input table.
        /// </summary>
        private static readonly Dictionary<FcuPanel.AutopilotButton, RemoteControlEnum> buttonIndicatorMap = new Dictionary<FcuPanel.AutopilotButton, RemoteControlEnum>()
        {
            { FcuPanel.AutopilotButton.AT, RemoteControlEnum.I_MCP_AT },
            { FcuPanel.AutopilotButton.CMD1, RemoteControlEnum.I_MCP_CMDA },
            { FcuPanel.AutopilotButton.CMD2, RemoteControlEnum.I_MCP_CMDB },
            { FcuPanel.AutopilotButton.CWS1, RemoteControlEnum.I_MCP_CWSA },
            { FcuPanel.AutopilotButton.CWS2, RemoteControlEnum.I_MCP_CWSB },
            { FcuPanel.AutopilotButton.ALTHOLD, RemoteControlEnum.I_MCP_ALT_HOLD },
            { FcuPanel.AutopilotButton.FCCMA1, RemoteControlEnum.I_MCP_FCCA },
            { FcuPanel.AutopilotButton.FCCMA2, RemoteControlEnum.I_MCP_FCCB },
            { FcuPanel.AutopilotButton.HEADINGSEL, RemoteControlEnum.I_MCP_HDG_SEL },
            { FcuPanel.AutopilotButton.LNAV, RemoteControlEnum.I_MCP_LNAV },
            { FcuPanel.AutopilotButton.LVLCHANGE, RemoteControlEnum.I_MCP_LEVEL_CHANGE },
            { FcuPanel.AutopilotButton.N1, RemoteControlEnum.I_MCP_N1 },
            { FcuPanel.AutopilotButton.SPEED, RemoteControlEnum.I_MCP_SPEED },
            { FcuPanel.AutopilotButton.VERTICALSPEED, RemoteControlEnum.I_MCP_VS },
            { FcuPanel.AutopilotButton.VNAV, RemoteControlEnum.I_MCP_VNAV },
            { FcuPanel.AutopilotButton.VORLOC, RemoteControlEnum.I_MCP_VORLOC },
            { FcuPanel.AutopilotButton.APPROACH, RemoteControlEnum.I_MCP_APP },
        };

        internal int selectedFlapPosition;

        private bool isModeChangePending;

        /// <summary>
        /// Nullable, so null can stand for no recorded mode change time.
        /// </summary>
        private DateTime? modeChangeTime;

        bool autopilotLatch;

        bool flightDirectorLatch;

        bool autoThrottleLatch;

        bool cwsLatch;

        internal double lastPitchInput;

        internal double lastRollInput;

        internal double pitchTrimRate;

        internal double rollTrimRate;

        /// <summary>
        /// Nullable, so the absence of a captured target is distinct from a target of zero.
        /// </summary>
        private double? capturedTarget;

        bool isPitchHeld;

        bool isRollHeld;

        private double speedInterventionTarget;

        private double altitudeInterventionTarget;

        /// <summary>
        /// Nullable previous commands let a first command be told apart from one that follows an
        /// earlier value.
        /// </summary>
        private double? previousPitchCommand;

        private double? previousRollCommand;

        private Dictionary<CockpitSetupItemsEnum, int> cockpitConfig;

        private ControlLaw controlLaw;

        private LNAVLeg activeLnavLeg;

        private LNAVLeg nextLnavLeg;

        internal ObdeTro.IANData ianData;

        /// <summary>
        /// Ignores which button changed and whether it was pressed; every key change triggers
        /// OnModeDisengaged.
        /// </summary>
        private void OnAutopilotKeyChanged(FcuPanel.AutopilotButton button, bool pressed)
        {
            OnModeDisengaged();
        }

        /// <summary>
        /// Ignores the selector, flag and value, and rebuilds the bindings on any inhibit change.
        /// </summary>
        private void OnDisplayInhibitChanged(FcuPanel.FcuSelector selector, bool inhibited, int value)
        {
            ResetBindings();
        }

        /// <summary>
        /// Forwards the inch flag unchanged to the FCU panel.
        /// </summary>
        public void setDefaultBaro(bool inch)
        {
            fcuPanel.SetDisplayFlag(inch);
        }

        public void setGASpeed(int speed)
        {
            gaSpeed = speed;
        }

        /// <summary>
        /// Carries out the disconnect by calling PressFlightDirectorButton on the FCU panel.
        /// </summary>
        public void apDisconnect()
        {
            fcuPanel.PressFlightDirectorButton();
        }

        /// <summary>
        /// The explicit == true comparison also compiles if the setting is a nullable bool, and a
        /// null setting then skips the shutdown.
        /// </summary>
        public void shutdown()
        {
            if (MainForm.Settings.ShutdownOnExit == true)
            {
                AngleMath.Shutdown();
            }
        }

        /// <summary>
        /// Aileron trim goes to RecordAlternate, while rudder trim below goes to Record on the same
        /// monitor.
        /// </summary>
        public void setAileronTrimValue(double value)
        {
            trimController.RecordAlternate(value);
        }

        public void setRudderTrimValue(double value)
        {
            trimController.Record(value);
        }

        public void pushConfig(Dictionary<CockpitSetupItemsEnum, int> config)
        {
            CockpitSetup = config;
        }

        public void pushIAN(ObdeTro.IANData data)
        {
            ianData = data;
        }

        /// <summary>
        /// Passes the request straight to the MainForm controller without touching local state.
        /// </summary>
        public void triggerRTO()
        {
            MainForm.Instance.Controller.triggerRTO();
        }

        /// <summary>
        /// Passing true sets IsLocked and false clears it.
        /// </summary>
        public void disableTQ(bool disable)
        {
            FlightInstrument.IsLocked = disable;
        }

        public delegate void StateChangedHandler();

        /// <summary>
        /// A multicast delegate field that stays null until a handler is combined into it.
        /// </summary>
        private StateChangedHandler stateChangedHandlers;

        internal RateController panelState;

        internal FcuPanel fcuPanel;

        internal FlightDataClient simulationContext;

        internal SecondaryMonitor flightDataSource;

        internal NavigationIndicator autothrottle;

        internal ValueMonitor trimController;

        /// <summary>
        /// Null until assigned; pitchInputLimit below follows the same rule.
        /// </summary>
        public double? rollInputLimit;

        public double? pitchInputLimit;
    }
}
