#pragma warning disable 1591


using ObdeTro;
using ProSimModelCommand;

namespace FlightSimInterop {
    /// <summary>
    /// Each member has an explicit value from 0 to 6, so casting an int in that range always yields
    /// a named member, and appending new members keeps the existing numbers.
    /// </summary>
    internal enum ParameterSource {
        Cookie = 0,
        GetOrPost = 1,
        UrlSegment = 2,
        HttpHeader = 3,
        RequestBody = 4,
        QueryString = 5,
        QueryStringWithoutEncode = 6,
    }

    /// <summary>
    /// None is 2, not 0, so a default-initialised KeyExchangeMode reads as RSA rather than None.
    /// </summary>
    internal enum KeyExchangeMode {
        RSA = 0,
        Compatible = 1,
        None = 2
    }

    /// <summary>
    /// Implicitly numbered from None = 0 to VHF2 = 4, so the default value is None, and inserting a
    /// member shifts every value after it.
    /// </summary>
    internal enum AudioOutput { None, Headset, Speaker, VHF1, VHF2 }

	/// <summary>
	/// Public, unlike most enums here, so it is visible outside the assembly. Values run
	/// contiguously from 0 to 12; for example, Levers is 11.
	/// </summary>
	public enum PanelControlType {
        Switches = 0,
        SwitchMCP = 1,
        Indicators = 2,
        IndicatorMCP = 3,
        Gauges = 4,
        Displays = 5,
        Gates = 6,
        Numerical = 7,
        Audio = 8,
        Analog = 9,
        Encoders = 10,
        Levers = 11,
        CircuitBreakers = 12
    }

    /// <summary>
    /// Implicitly numbered in declaration order, from 0 for the first member to 16 for the last.
    /// Inserting a member between others renumbers all that follow, which changes any stored
    /// integer or ordered comparison that relies on those numbers.
    /// </summary>
    internal enum SimulatorVersion { FSX_SP2, FSX_RTM, Prepar3Dv1_4, Prepar3Dv2_0, Prepar3Dv2_1, Prepar3Dv2_2, Prepar3Dv2_3, Prepar3Dv2_4, Prepar3Dv2_5, Prepar3Dv3_0, Prepar3Dv3_1, Prepar3Dv3_2, Prepar3Dv3_3, Prepar3Dv3_4, Prepar3Dv4_0, Prepar3Dv4_1, FSW }

    /// <summary>
    /// Values run contiguously from 0 to 66, and the names keep their SIMCONNECT_ATC_ACSTATE_
    /// prefix as they stand. An int outside that range still casts without error but matches no
    /// member.
    /// </summary>
    internal enum AtcAircraftState
    {
        SIMCONNECT_ATC_ACSTATE_NONE = 0,
        SIMCONNECT_ATC_ACSTATE_PRETAXI_CLEARANCE = 1,
        SIMCONNECT_ATC_ACSTATE_IFR_CLEARANCE_READBACK = 2,
        SIMCONNECT_ATC_ACSTATE_IFR_CLEARANCE_WAIT_FOR_READBACK_GOOD = 3,
        SIMCONNECT_ATC_ACSTATE_CTAF_TAKEOFF = 4,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_CTAF_TAKEOFF = 5,
        SIMCONNECT_ATC_ACSTATE_REQUEST_TAXI_CLEARANCE_OUT_VFR_ATIS = 6,
        SIMCONNECT_ATC_ACSTATE_REQUEST_TAXI_CLEARANCE_OUT_VFR_NOATIS = 7,
        SIMCONNECT_ATC_ACSTATE_REQUEST_TAXI_CLEARANCE_OUT_IFR = 8,
        SIMCONNECT_ATC_ACSTATE_TAXI_CLEARANCE_READBACK = 9,
        SIMCONNECT_ATC_ACSTATE_TAXIING_OUT = 10,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_HOLD_POSITION = 11,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_CONTINUE_TAXI = 12,
        SIMCONNECT_ATC_ACSTATE_TOWER_HOLDSHORT_ACKNOWLEDGE = 13,
        SIMCONNECT_ATC_ACSTATE_TAKEOFF_POSITION_AND_HOLD_ACKNOWLEDGE = 14,
        SIMCONNECT_ATC_ACSTATE_TAKEOFF_CLEARANCE_READBACK = 15,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_TAKEOFF = 16,
        SIMCONNECT_ATC_ACSTATE_TOWER_DEPARTING = 17,
        SIMCONNECT_ATC_ACSTATE_VFR_ENROUTE_CONTACT = 18,
        SIMCONNECT_ATC_ACSTATE_VFR_ENROUTE = 19,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_SQUAWK = 20,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_RADAR_CONTACT_FF = 21,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_RADAR_CONTACT_TRANSITION = 22,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_LEAVING_AIRSPACE_NOFF = 23,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_TRANSITION_CLEARANCE_CLASS_BC = 24,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_TRANSITION_CLEARANCE_CLASS_D = 25,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_INFLIGHT_IFR_CLEARANCE = 26,
        SIMCONNECT_ATC_ACSTATE_INFLIGHT_IFR_CLEARANCE_WAIT_FOR_READBACK_GOOD = 27,
        SIMCONNECT_ATC_ACSTATE_AGENT_CONTACT = 28,
        SIMCONNECT_ATC_ACSTATE_AGENT_HANDOFF = 29,
        SIMCONNECT_ATC_ACSTATE_ARRIVAL = 30,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_ARRIVAL = 31,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_APPROACH_ARRIVAL = 32,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_APPROACH_TRANSITION_ARRIVAL = 33,
        SIMCONNECT_ATC_ACSTATE_ARRIVAL_CANCEL_IFR = 34,
        SIMCONNECT_ATC_ACSTATE_ARRIVAL_VECTOR = 35,
        SIMCONNECT_ATC_ACSTATE_ARRIVAL_EXPECT = 36,
        SIMCONNECT_ATC_ACSTATE_CRUISING_ALTITUDE_INCREASE = 37,
        SIMCONNECT_ATC_ACSTATE_CRUISING_ALTITUDE_DECREASE = 38,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_ARRIVAL_EXPECT = 39,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_APPROACH_ARRIVAL_EXPECT = 40,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_APPROACH_TRANSITION_ARRIVAL_EXPECT = 41,
        SIMCONNECT_ATC_ACSTATE_ARRIVAL_CLEARED = 42,
        SIMCONNECT_ATC_ACSTATE_ARRIVAL_CLEARED_FULL_PROCEDURE = 43,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_AIRPORT_LANDING = 44,
        SIMCONNECT_ATC_ACSTATE_AGENT_HANDOFF_TOWER = 45,
        SIMCONNECT_ATC_ACSTATE_TOWER_CONTACT = 46,
        SIMCONNECT_ATC_ACSTATE_TOWER_CONTACT_IFR = 47,
        SIMCONNECT_ATC_ACSTATE_TOWER_TRANSITION = 48,
        SIMCONNECT_ATC_ACSTATE_TOWER_PATTERN_ENTRY = 49,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_PATTERN_ENTRY = 50,
        SIMCONNECT_ATC_ACSTATE_TOWER_LANDING = 51,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_LANDING = 52,
        SIMCONNECT_ATC_ACSTATE_TOWER_HANDOFF_GROUND = 53,
        SIMCONNECT_ATC_ACSTATE_TOWER_CLEARED_TO_LAND = 54,
        SIMCONNECT_ATC_ACSTATE_GO_AROUND_ACKNOWLEDGE = 55,
        SIMCONNECT_ATC_ACSTATE_AGENT_HANDOFF_TOWER_MISSED_APPROACH = 56,
        SIMCONNECT_ATC_ACSTATE_AGENT_CONTACT_MISSED_APPROACH = 57,
        SIMCONNECT_ATC_ACSTATE_CTAF_LANDING_TYPE = 58,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_CTAF_LANDING_TYPE = 59,
        SIMCONNECT_ATC_ACSTATE_CTAF_LANDING = 60,
        SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_CTAF_LANDING = 61,
        SIMCONNECT_ATC_ACSTATE_REQUEST_TAXI_CLEARANCE_IN = 62,
        SIMCONNECT_ATC_ACSTATE_TAXI_CLEARANCE_IN_READBACK = 63,
        SIMCONNECT_ATC_ACSTATE_TAXIING_IN = 64,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_HOLD_POSITION_IN = 65,
        SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_CONTINUE_TAXI_IN = 66,
    }

    /// <summary>
    /// Explicit anchors start bands, and each implicit member counts up from the one before it: 0–3
    /// for stopped, internal, buffer and running; 10–11; 20–21; 30–32 for the probe states; 100–102
    /// for the stop reasons; and 110. For example, peSTOP_EMERGENCY follows peSTOP_LIMIT = 100 and
    /// so is 101. Adding a member inside a band shifts only the rest of that band, and can collide
    /// with the next anchor if the band fills up.
    /// </summary>
    internal enum MotionState {
        peSTOPPED = 0,
        peINTERNAL,
        peBUFFER,
        peRUNNING,
        peJOGGING = 10,
        peSTOPPING,
        peHOME = 20,
        peHOMING,
        pePROBECOMPLETE = 30,
        pePROBE,
        pePROBEERROR,
        peSTOP_LIMIT = 100,
        peSTOP_EMERGENCY,
        peSTOP_BUFFER_UNDERFLOW,
        peSTOP_NOT_READY = 110,
    };

    /// <summary>
    /// ALL and ALL_CRAFT share the value 1, so they are aliases. A switch cannot have a case for
    /// both, and converting 1 back to text may give either name.
    /// </summary>
    internal enum AircraftCategory {
        USER = 0,
        ALL = 1,
        ALL_CRAFT = 1,
        AIRCRAFT = 2,
        HELICOPTER = 3,
        BOAT = 4,
        GROUND = 5,
        MISSION = 6,
        MOBILE_SCENERY = 7
    }

    /// <summary>
    /// Implicitly numbered from 0, so RADIANS is the default value.
    /// </summary>
    internal enum AngleUnit {
        RADIANS,
        DEGREES,
        METERS,
    }

    /// <summary>
    /// Explicitly numbered 0–2, so an unset PowerState reads as ColdAndDark.
    /// </summary>
    internal enum PowerState {
        ColdAndDark = 0,
        Ready = 1,
        ApuStarted = 2
    }


    /// <summary>
    /// Public, with Default = 0, so an unset option means Default.
    /// </summary>
    public enum InstanceCreationOption {
        Default = 0,
        AllowNonPublicDefaultConstructor = 1
    }

    /// <summary>
    /// Failed is 0, so an uninitialised result reads as Failed rather than Succeeded.
    /// </summary>
    internal enum OperationResult3 {
        Failed = 0,
        Succeeded = 1,
    }

    /// <summary>
    /// Values 0–5 are explicit, and Replace, at 0, is the default.
    /// </summary>
    internal enum SetOperation {
        Replace = 0,
        Intersect = 1,
        Union = 2,
        Xor = 3,
        Exclude = 4,
        Complement = 5,
    }

    /// <summary>
    /// Explicitly numbered 0–3; an unassigned field holds the member valued 0.
    /// </summary>
    internal enum SimulatorType {
        MSFS = 0,
        XPlane = 1,
        Embedded = 2,
        SimConnect = 3,
    }

    /// <summary>
    /// Explicitly numbered with no gaps from 0 to 59, so a feature index in that range always maps
    /// to exactly one member. Adding new features from 60 onward keeps the existing numbers.
    /// </summary>
    internal enum DeviceFeature {
        KeyMapping = 0,
        TriggeredKeyMapping = 1,
        KeyRepeatDelay = 2,
        DigitalCounters = 3,
        JoystickButtonAxisMapping = 4,
        JoystickAnalogToDigitalMapping = 5,
        Encoders = 6,
        FastEncoders = 7,
        Macros = 8,
        MatrixKeyboard = 9,
        MatrixKeyboardTriggeredMapping = 10,
        PoNETMatrixKeyboard = 11,
        PWM = 12,
        LCD = 13,
        MatrixLED = 14,
        ConnectionSignal = 15,
        PoExtBus = 16,
        PoNET = 17,
        AnalogInputs = 18,
        AnalogFiltering = 19,
        InitOutputsStart = 20,
        protI2C = 21,
        prot1wire = 22,
        AdditionalOptions = 23,
        LoadStatus = 24,
        CustomDeviceName = 25,
        PoTLog27support = 26,
        UltraFastEncoders = 27,
        SensorList = 28,
        WebInterface = 29,
        FailSafeSettings = 30,
        JoystickHATswitch = 31,
        UniversalReportServer = 32,
        ConfigurableDevicePID = 33,
        Cosm = 34,
        DigitalIOStartupValues = 35,
        PoIL = 36,
        FastUSBInterface = 37,
        SensorFailsafeSettings = 38,
        PulseEnginev2 = 39,
        Selectable10kPullUp = 40,
        MultiFunctionAnalogInput = 41,
        EasySensors = 42,
        CustomSensorUnits = 43,
        WebInterfaceEx = 44,
        LongDeviceName = 45,
        LCDprimary = 46,
        LCDsecondary = 47,
        USBDelayedStart = 48,
        RTC = 49,
        RTC_DST = 50,
        PPM_Decode = 51,
        MCS = 52,
        PE_BacklashCompensation = 53,
        MiscUSBSettings = 54,
        PoStepInterface = 55,
        DACOutput = 56,
        Modbus = 57,
        ConfigurableUSBInterfaces = 58,
        EstopMoveable = 59
    }
}
