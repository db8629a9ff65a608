/*
 * Defines a panel class on a serial connection that builds its lookup tables for simulator
 * entities in the constructor. The tables are: integer ids for indicator inputs, hardware address
 * strings for switch positions, an address plus calibration data for each gauge, and two-byte
 * group/bit codes for lit and unlit LED states. All tables are filled before any handler is
 * attached. The constructor then subscribes Poll to CollectionChanged, makes an initial
 * ReceivedData call and attaches a PortStateChanged handler. Of the interface members, only
 * IsActive, Refresh4 and PanelName have code; the rest have empty bodies.
 */
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

#region Classes

partial class IcsOverheadPanel : SerialConnection, IPanelView, IDeviceNotifier
{
    /// <summary>
    /// This field and the other two int? fields start as null, so a stored 0 can still be told
    /// apart from a value that was never set.
    /// </summary>
    private int? _cachedValue1;
    private bool _stateFlag;
    private int? _cachedValue2;
    private int? _cachedValue3;
    private int _counter1;
    private int _counter2;
    private int _counter3;
    private int _counter4;

    /// <summary>
    /// A separate object is created for each instance, so a lock taken on it blocks only work on
    /// this panel, not on other panels. The field is not readonly, so replacing it while a lock is
    /// held would let another thread lock the new object and enter at the same time.
    /// </summary>
    private object _ledDeviceCheckLock = new object();
    /// <summary>
    /// Maps each indicator entity to an integer id, filled in the constructor's first region. The
    /// ids have gaps and mix decimal and hex literals, but no id repeats, either within this table
    /// or against _ledDeviceInputsAll0.
    /// </summary>
    private Dictionary<GlobalEntityEnum, int> _ledDeviceInputs = new Dictionary<GlobalEntityEnum, int>();
    private Dictionary<GlobalEntityEnum, int> _ledDeviceInputsAll1 = new Dictionary<GlobalEntityEnum, int>();
    /// <summary>
    /// Holds a second id for entities that also have an unlit code in _sinLED0; the same nine
    /// entities appear in both tables. Each id here is one more than the entity's id in
    /// _ledDeviceInputs, e.g. I_OH_CROSSFEED has 0x41 (65) there and 0x42 (66) here.
    /// </summary>
    private Dictionary<GlobalEntityEnum, int> _ledDeviceInputsAll0 = new Dictionary<GlobalEntityEnum, int>();
    private Dictionary<GlobalEntityEnum, DateTime> _lastLEDUpdates = new Dictionary<GlobalEntityEnum, DateTime>();
    /// <summary>
    /// The value is a list, so one address string can carry several entities. With the dictionary
    /// indexer, a missing address throws KeyNotFoundException.
    /// </summary>
    private Dictionary<string, List<GlobalEntityEnum>> _inputAddresses = new Dictionary<string, List<GlobalEntityEnum>>();
    /// <summary>
    /// Each switch entity maps to an array of address strings. Arrays range from two entries (e.g.
    /// S_OH_BATTERY) to eight (S_OH_ELEC_DC). Entries are kept in the written order, not sorted by
    /// suffix, so any code that uses an array position sees that order.
    /// </summary>
    private Dictionary<GlobalEntityEnum, string[]> _sinHW = new Dictionary<GlobalEntityEnum, string[]>();
    /// <summary>
    /// Each entry is an object[] of two elements: element 0 is an address string and element 1 is a
    /// CalibrationTable. Readers must cast both, and a wrong cast throws InvalidCastException at
    /// run time rather than failing to compile.
    /// </summary>
    private Dictionary<GlobalEntityEnum, object[]> _sinGauge = new Dictionary<GlobalEntityEnum, object[]>();
    private Dictionary<GlobalEntityEnum, string> _sinLED = new Dictionary<GlobalEntityEnum, string>();
    private Dictionary<GlobalEntityEnum, IndicatorState> _sinLightState = new Dictionary<GlobalEntityEnum, IndicatorState>();
    /// <summary>
    /// Holds the lit-state code of each LED entity as one int whose high byte is a group and whose
    /// low byte is a single bit; _sinLED0 holds the matching unlit-state codes for the nine
    /// two-state entities.
    /// </summary>
    private Dictionary<GlobalEntityEnum, int> _sinLED1 = new Dictionary<GlobalEntityEnum, int>();
    private Dictionary<GlobalEntityEnum, int> _sinLED0 = new Dictionary<GlobalEntityEnum, int>();

    private Dictionary<int, byte[]> _cardValues = new Dictionary<int, byte[]>();
    private Dictionary<int, bool> _setInputStates = new Dictionary<int, bool>();
    /// <summary>
    /// Five fixed entries keyed 0 to 4; the values are not in key order and none repeats.
    /// </summary>
    private Dictionary<int, int> _ledDevices = new Dictionary<int, int>
    {
        {0, 6},
        {1,4},
        {2,1},
        {3,9},
        {4, 3}
    };

    private string _physicalData1 = "";
    private string _physicalData2 = "";
    private string _physicalData3 = "";

    /// <summary>
    /// A WinForms TreeNode created once per instance with a fixed caption, before the constructor
    /// body runs.
    /// </summary>
    private TreeNode tn = new TreeNode("Engravity ICS");

    /// <summary>
    /// Fills every table, subscribes the handlers and makes the first ReceivedData call, in that
    /// order. The name argument goes to the base; the baudRate argument is applied only after the
    /// base constructor has run.
    /// </summary>
    internal IcsOverheadPanel(string name, int baudRate)
        : base(name, "ICS", 38400, System.IO.Ports.StopBits.One)
    {
        // The base constructor was given 38400; BaudRate is set from the argument afterwards, so
        // after construction the property holds the caller's value rather than 38400.
        BaudRate = baudRate;
        // Turns on the base class's reconnect option before any handler is attached or data is
        // passed in.
        AutoReconnect = true;

        #region ledDeviceInputIdent

        // Ids start at 1. Gaps such as 5 and 7 to 11 are left unassigned; these are numbers that
        // no entity in the table uses.
        _ledDeviceInputs[GlobalEntityEnum.I_OH_EQUIP_COOLING_SUPPLY] = 1;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_EQUIP_COOLING_EXHAUST] = 2;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_EMERG_EXIT_LIGHTS] = 3;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_CALL] = 4;
        // Id 5 is skipped, so TRANS_FLAP1 gets 6, while the next entity jumps to 12.
        _ledDeviceInputs[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP1] = 6;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT1] = 12;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT5] = 17;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT1] = 18;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT5] = 22;
        // Hex and decimal literals are mixed in this table: 0x1a is 26, followed by 30 and 0x22
        // (34), so to compare ids, convert them to one base first.
        _ledDeviceInputs[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT1] = 0x1a;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT5] = 30;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP1] = 0x22;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_PSEU] = 38;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_YAW_DAMPER] = 39;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_A] = 40;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_B] = 0x29;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_HYD_STBY_LOW_QUANT] = 0x2a;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_HYD_STBY_LOW_PRESS] = 0x2b;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_FEEL_DIFF_PRESS] = 0x2d;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_SPEED_TRIM] = 0x2e;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_MACH_TRIM] = 0x2f;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_AUTO_SLAT] = 0x30;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_L] = 0x31;
        // The second id of a two-state entity is the first id plus one: 0x31 (49) here and 50 in
        // _ledDeviceInputsAll0. The main table then goes on at 0x33, so no id collides.
        _ledDeviceInputsAll0[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_L] = 50;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_L] = 0x33;
        _ledDeviceInputsAll0[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_L] = 0x34;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_R] = 0x35;
        _ledDeviceInputsAll0[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_R] = 0x36;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_R] = 0x37;
        _ledDeviceInputsAll0[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_R] = 0x38;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_FILTER_BYPASS1] = 0x39;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_FILTER_BYPASS2] = 0x3a;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_FUEL_PUMP_CL] = 0x3b;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_FUEL_PUMP_CR] = 60;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_FUEL_PUMP_LA] = 0x3d;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_FUEL_PUMP_LF] = 0x3e;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_FUEL_PUMP_RF] = 0x3f;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_FUEL_PUMP_RA] = 0x40;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_CROSSFEED] = 0x41;
        _ledDeviceInputsAll0[GlobalEntityEnum.I_OH_CROSSFEED] = 0x42;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_IRS_ALIGN_L] = 0x43;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_IRS_ONDC_L] = 0x44;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_IRS_FAULT_L] = 0x45;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_IRS_DCFAIL_L] = 70;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_IRS_ALIGN_R] = 0x47;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_IRS_ONDC_R] = 0x48;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_IRS_FAULT_R] = 0x49;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_IRS_DCFAIL_R] = 0x4a;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_ELEC] = 0x4b;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_TR_UNIT] = 0x4c;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_BATT_DISCHARGE] = 0x4d;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_GPS] = 0x4e;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_DRIVE1] = 0x4f;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_DRIVE2] = 80;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_STDBY_POWER_OFF] = 0x51;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_GROUND_POWER_AVAILABLE] = 0x52;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_APU_MAINT] = 0x53;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_APU_LOW_OIL_PRESSURE] = 0x54;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_APU_FAULT] = 0x55;
        // 0x56 is not used: APU_FAULT has 0x55, and TRANS_OFF1 follows with 0x57.
        _ledDeviceInputs[GlobalEntityEnum.I_OH_TRANS_OFF1] = 0x57;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_SOURCE_OFF1] = 0x58;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_GEN_BUS_OFF1] = 0x59;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_TRANS_OFF2] = 90;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_SOURCE_OFF2] = 0x5b;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_GEN_BUS_OFF2] = 0x5c;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_APU_GEN_OFF] = 0x5d;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_REVERSER2] = 0x5e;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_REVERSER1] = 0x5f;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_ENGINE_CONTROL1] = 0x60;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_EEC_ALTN1] = 0x61;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_EEC_ALTN2] = 0x62;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_ENGINE_CONTROL2] = 0x63;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_GEAR_LEFT_DOWN] = 100;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_GEAR_RIGHT_DOWN] = 0x65;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SL] = 0x66;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FL] = 0x67;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FR] = 0x68;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SR] = 0x69;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_WINDOW_HEAT_SL] = 0x6a;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_WINDOW_HEAT_FL] = 0x6b;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_WINDOW_HEAT_FR] = 0x6c;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_WINDOW_HEAT_SR] = 0x6d;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_CAPT_PITOT] = 0x6e;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_ELEV_PITOT1] = 0x6f;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_ALPHA_VANE1] = 0x70;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_TEMP_PROBE] = 0x71;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_CO_PITOT] = 0x72;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_ELEV_PITOT2] = 0x73;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_ALPHA_VANE2] = 0x74;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_AUX_PITOT] = 0x75;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_WAI_VALVE_L] = 0x76;
        _ledDeviceInputsAll0[GlobalEntityEnum.I_OH_WAI_VALVE_L] = 0x77;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_WAI_VALVE_R] = 120;
        _ledDeviceInputsAll0[GlobalEntityEnum.I_OH_WAI_VALVE_R] = 0x79;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_COWL_VALVE_L] = 0x7a;
        _ledDeviceInputsAll0[GlobalEntityEnum.I_OH_COWL_VALVE_L] = 0x7b;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_COWL_VALVE_R] = 0x7c;
        _ledDeviceInputsAll0[GlobalEntityEnum.I_OH_COWL_VALVE_R] = 0x7d;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_GEAR_NOSE_DOWN] = 0x7e;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_PASS_OXY_ON] = 0x7f;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_COWL_AI_L] = 0x80;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_COWL_AI_R] = 0x81;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_OVHT_2] = 130;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_OVHT_1] = 0x83;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_ENG_HYD_PUMP_L] = 0x84;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_2] = 0x85;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_1] = 0x86;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_ENG_HYD_PUMP_R] = 0x87;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_DOOR_EQUIP] = 0x88;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_DOOR_AFT_ENTRY] = 0x89;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_DOOR_AFT_SERVICE] = 0x8a;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_DOOR_FWD_ENTRY] = 0x8b;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_DOOR_LEFT_FWD_OVERWING] = 140;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_DOOR_LEFT_AFT_OVERWING] = 0x8d;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_DOOR_FWD_SERVICE] = 0x8e;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_DOOR_RIGHT_FWD_OVERWING] = 0x8f;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_DOOR_RIGHT_AFT_OVERWING] = 0x90;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_DOOR_FWD_CARGO] = 0x91;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_DOOR_AFT_CARGO] = 0x92;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_FLIGHT_REC] = 0x94;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_ZONE_TEMP_CONT] = 0x95;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_ZONE_TEMP_FWD] = 150;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_ZONE_TEMP_AFT] = 0x97;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_RAMDOOR_L] = 0x98;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_RAMDOOR_R] = 0x99;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_DUALBLEED] = 0x9a;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_WINGBODY_OVT_R] = 0x9c;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_WINGBODY_OVT_L] = 0x9d;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_BLEED_TRIP_L] = 0x9e;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_PACK_R] = 0x9f;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_PACK_L] = 160;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_PRES_MANUAL] = 0xa1;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_PRES_OFFSCHED] = 0xa2;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_BLEED_TRIP_R] = 0xa3;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_PRES_ALTN] = 0xa4;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_PRES_AUTO_FAIL] = 0xa5;
        // EEC1 gets the higher id 0xb2 and EEC2 the lower 0xb1, the reverse of their written
        // order; the LED codes below reverse them too, with EEC2 at 0x4201 and EEC1 at 0x4204.
        _ledDeviceInputs[GlobalEntityEnum.I_OH_EEC1] = 0xb2;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_EEC2] = 0xb1;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_LAV_SMOKE] = 0xb3;
        _ledDeviceInputs[GlobalEntityEnum.I_OH_ELT] = 180;

        #endregion

        #region Computer/Panel infos
        // Each suffix after the underscore is a position within one address prefix. The arrays are
        // often not in numeric order, e.g. SEATBELT lists _1, _0, _2.
        _sinHW[GlobalEntityEnum.S_OH_SEATBELT] = new[] { "OHI01_1", "OHI01_0", "OHI01_2" };
        _sinHW[GlobalEntityEnum.S_OH_NO_SMOKING] = new[] { "OHI02_1", "OHI02_0", "OHI02_2" };
        _sinHW[GlobalEntityEnum.S_OH_DISPLAY_SOURCE] = new[] { "OHC02_1", "OHC02_0", "OHC02_2" };
        _sinHW[GlobalEntityEnum.S_OH_EMERG_EXIT_LIGHTS] = new[] { "OHI03_1", "OHI03_0", "OHI03_2" };
        // This selector has five addresses, more than most switches, so code reading these arrays
        // cannot assume a fixed length.
        _sinHW[GlobalEntityEnum.S_OH_IRS_DISP_SEL] = new[] { "OHC03_1", "OHC03_0", "OHC03_2", "OHC03_3", "OHC03_4" };
        _sinHW[GlobalEntityEnum.S_OH_IRS_SYS_DISP] = new[] { "OHC04_0", "OHC04_1" };
        _sinHW[GlobalEntityEnum.S_OH_IRS_SEL_L] = new[] { "OHC05_2", "OHC05_0", "OHC05_1", "OHC05_3" };
        _sinHW[GlobalEntityEnum.S_OH_IRS_SEL_R] = new[] { "OHC06_2", "OHC06_0", "OHC06_1", "OHC06_3" };
        _sinHW[GlobalEntityEnum.S_OH_EQUIP_COOLING_SUPPLY] = new[] { "OHI06_1", "OHI06_0" };
        _sinHW[GlobalEntityEnum.S_OH_EQUIP_COOLING_EXHAUST] = new[] { "OHI07_1", "OHI07_0" };
        _sinHW[GlobalEntityEnum.S_OH_ELEC_DC] = new[] { "OHC07_0", "OHC07_1", "OHC07_2", "OHC07_3", "OHC07_4", "OHC07_5", "OHC07_6", "OHC07_7" };
        _sinHW[GlobalEntityEnum.S_OH_ELEC_AC] = new[] { "OHC08_0", "OHC08_1", "OHC08_2", "OHC08_3", "OHC08_4", "OHC08_5", "OHC08_6" };
        _sinHW[GlobalEntityEnum.S_OH_FLT_CTRL_B] = new[] { "OHI08_0", "OHI08_1", "OHI08_2" };
        _sinHW[GlobalEntityEnum.S_OH_FLT_CTRL_A] = new[] { "OHI09_0", "OHI09_1", "OHI09_2" };
        _sinHW[GlobalEntityEnum.S_OH_ALT_FLAPS] = new[] { "OHI10_0", "OHI10_1" };
        _sinHW[GlobalEntityEnum.S_OH_AIR_TEMP_SELECTOR] = new[] { "OHC10_0", "OHC10_1", "OHC10_2", "OHC10_3", "OHC10_4", "OHC10_5", "OHC10_6" };
        _sinHW[GlobalEntityEnum.S_OH_ALT_FLAP_CTRL] = new[] { "OHI11_1", "OHI11_0", "OHI11_2" };
        _sinHW[GlobalEntityEnum.S_OH_PRESS_MODE] = new[] { "OHC11_0", "OHC11_1", "OHC11_2" };
        _sinHW[GlobalEntityEnum.S_OH_YAW_DAMPER] = new[] { "OHI12_1", "OHI12_0" };
        _sinHW[GlobalEntityEnum.S_OH_SPOILER_B] = new[] { "OHI13_1", "OHI13_0" };
        _sinHW[GlobalEntityEnum.S_OH_ENG_START_L] = new[] { "OHC12_1", "OHC12_0", "OHC12_2", "OHC12_3" };
        _sinHW[GlobalEntityEnum.S_OH_ENG_START_R] = new[] { "OHC13_1", "OHC13_0", "OHC13_2", "OHC13_3" };
        _sinHW[GlobalEntityEnum.S_OH_SPOILER_A] = new[] { "OHI14_1", "OHI14_0" };
        _sinHW[GlobalEntityEnum.S_OH_IRS_SEL] = new[] { "OHI15_1", "OHI15_0", "OHI15_2" };
        _sinHW[GlobalEntityEnum.S_OH_DISP_PAN] = new[] { "OHI17_1", "OHI17_0", "OHI17_2" };
        _sinHW[GlobalEntityEnum.S_OH_FMC] = new[] { "OHI18_0", "OHI18_1", "OHI18_2" };
        _sinHW[GlobalEntityEnum.S_OH_VHF_NAV] = new[] { "OHI16_1", "OHI16_0", "OHI16_2" };
        _sinHW[GlobalEntityEnum.S_OH_CROSSFEED] = new[] { "OHI19_0", "OHI19_1" };
        _sinHW[GlobalEntityEnum.S_OH_FUEL_PUMP_RA] = new[] { "OHI20_0", "OHI20_1" };
        _sinHW[GlobalEntityEnum.S_OH_FUEL_PUMP_RF] = new[] { "OHI21_0", "OHI21_1" };
        _sinHW[GlobalEntityEnum.S_OH_FUEL_PUMP_LF] = new[] { "OHI22_0", "OHI22_1" };
        _sinHW[GlobalEntityEnum.S_OH_FUEL_PUMP_LA] = new[] { "OHI23_0", "OHI23_1" };
        _sinHW[GlobalEntityEnum.S_OH_FUEL_PUMP_CR] = new[] { "OHI24_0", "OHI24_1" };
        _sinHW[GlobalEntityEnum.S_OH_FUEL_PUMP_CL] = new[] { "OHI25_0", "OHI25_1" };
        // The suffixes here run downward (_2, _1, _0), whereas most two- and three-position
        // entries start with _0 or _1.
        _sinHW[GlobalEntityEnum.S_OH_STANDBY_POWER] = new[] { "OHI30_2", "OHI30_1", "OHI30_0" };
        _sinHW[GlobalEntityEnum.S_OH_SOURCE_GEN2] = new[] { "OHI31_1", "OHI31_0", "OHI31_2" };
        _sinHW[GlobalEntityEnum.S_OH_SOURCE_GEN1] = new[] { "OHI32_1", "OHI32_0", "OHI32_2" };
        _sinHW[GlobalEntityEnum.S_OH_SOURCE_APU2] = new[] { "OHI33_1", "OHI33_0", "OHI33_2" };
        _sinHW[GlobalEntityEnum.S_OH_SOURCE_APU1] = new[] { "OHI34_1", "OHI34_0", "OHI34_2" };
        _sinHW[GlobalEntityEnum.S_OH_BATTERY] = new[] { "OHI35_0", "OHI35_1" };
        _sinHW[GlobalEntityEnum.S_OH_GALLEY] = new[] { "OHI36_0", "OHI36_1" };
        _sinHW[GlobalEntityEnum.S_OH_DISCONNECT2] = new[] { "OHI38_1", "OHI38_0" };
        _sinHW[GlobalEntityEnum.S_OH_DISCONNECT1] = new[] { "OHI39_1", "OHI39_0" };
        _sinHW[GlobalEntityEnum.S_OH_BUS_TRANSFER] = new[] { "OHI40_0", "OHI40_1" };
        _sinHW[GlobalEntityEnum.S_OH_GROUND_POWER] = new[] { "OHI41_0", "OHI41_1", "OHI41_2" };
        _sinHW[GlobalEntityEnum.S_OH_PROBE_HEAT_B] = new[] { "OHI42_0", "OHI42_1" };
        _sinHW[GlobalEntityEnum.S_OH_PROBE_HEAT_A] = new[] { "OHI43_0", "OHI43_1" };
        _sinHW[GlobalEntityEnum.S_OH_WINDOW_HEAT_TEST] = new[] { "OHI44_0", "OHI44_1", "OHI44_2" };
        _sinHW[GlobalEntityEnum.S_OH_PASS_OXY] = new[] { "OHI45_0", "OHI45_1" };
        _sinHW[GlobalEntityEnum.S_OH_WINDOW_HEAT_FR] = new[] { "OHI46_0", "OHI46_1" };
        _sinHW[GlobalEntityEnum.S_OH_WINDOW_HEAT_SR] = new[] { "OHI47_0", "OHI47_1" };
        _sinHW[GlobalEntityEnum.S_OH_WINDOW_HEAT_FL] = new[] { "OHI48_0", "OHI48_1" };
        _sinHW[GlobalEntityEnum.S_OH_WAI] = new[] { "OHI49_0", "OHI49_1" };
        _sinHW[GlobalEntityEnum.S_OH_WINDOW_HEAT_SL] = new[] { "OHI50_0", "OHI50_1" };
        _sinHW[GlobalEntityEnum.S_OH_ENGINE_AI2] = new[] { "OHI51_0", "OHI51_1" };
        _sinHW[GlobalEntityEnum.S_OH_ENGINE_AI1] = new[] { "OHI52_0", "OHI52_1" };
        _sinHW[GlobalEntityEnum.S_OH_ENG_HYD_PUMP_L] = new[] { "OHI53_0", "OHI53_1" };
        _sinHW[GlobalEntityEnum.S_OH_ELEC_HYD_PUMP_1] = new[] { "OHI55_0", "OHI55_1" };
        _sinHW[GlobalEntityEnum.S_OH_ELEC_HYD_PUMP_2] = new[] { "OHI54_0", "OHI54_1" };
        _sinHW[GlobalEntityEnum.S_OH_ENG_HYD_PUMP_R] = new[] { "OHI56_0", "OHI56_1" };
        _sinHW[GlobalEntityEnum.S_OH_RECIRC_R] = new[] { "OHI57_0", "OHI57_1" };
        _sinHW[GlobalEntityEnum.S_OH_RECIRC_L] = new[] { "OHI58_0", "OHI58_1" };
        _sinHW[GlobalEntityEnum.S_OH_FLIGHT_REC] = new[] { "OHI59_1", "OHI59_0" };
        _sinHW[GlobalEntityEnum.S_OH_TRIMAIR] = new[] { "OHI60_0", "OHI60_1" };
        _sinHW[GlobalEntityEnum.S_OH_BLEED_L] = new[] { "OHI61_0", "OHI61_1" };
        _sinHW[GlobalEntityEnum.S_OH_BLEED_R] = new[] { "OHI62_0", "OHI62_1" };
        _sinHW[GlobalEntityEnum.S_OH_BLEED_APU] = new[] { "OHI63_0", "OHI63_1" };
        // OUTFLOW_VALVE lists _1, _2, _0. Its first element is the _1 address, not _0.
        _sinHW[GlobalEntityEnum.S_OH_OUTFLOW_VALVE] = new[] { "OHI64_1", "OHI64_2", "OHI64_0" };
        _sinHW[GlobalEntityEnum.S_OH_PACK_L] = new[] { "OHI65_2", "OHI65_0", "OHI65_1" };
        _sinHW[GlobalEntityEnum.S_OH_PACK_R] = new[] { "OHI66_2", "OHI66_0", "OHI66_1" };
        _sinHW[GlobalEntityEnum.S_OH_PNEUMATIC_ISOLATION] = new[] { "OHI67_0", "OHI67_1", "OHI67_2" };
        _sinHW[GlobalEntityEnum.S_OH_LIGHT_RETRACT_L_3POS] = new[] { "OHI68_1", "OHI68_0", "OHI68_2" };
        _sinHW[GlobalEntityEnum.S_OH_LIGHT_RETRACT_R_3POS] = new[] { "OHI69_1", "OHI69_0", "OHI69_2" };
        _sinHW[GlobalEntityEnum.S_OH_LIGHT_MAIN_FIXED1] = new[] { "OHI70_1", "OHI70_0" };
        _sinHW[GlobalEntityEnum.S_OH_LIGHT_MAIN_FIXED2] = new[] { "OHI71_1", "OHI71_0" };
        _sinHW[GlobalEntityEnum.S_OH_LIGHT_RWY1] = new[] { "OHI72_1", "OHI72_0" };
        _sinHW[GlobalEntityEnum.S_OH_LIGHT_RWY2] = new[] { "OHI73_1", "OHI73_0" };
        _sinHW[GlobalEntityEnum.S_OH_APU] = new[] { "OHI74_2", "OHI74_0", "OHI74_1" };
        _sinHW[GlobalEntityEnum.S_OH_IGNITION_SELECT] = new[] { "OHI75_0", "OHI75_2", "OHI75_1" };
        _sinHW[GlobalEntityEnum.S_OH_LIGHT_TAXI] = new[] { "OHI76_1", "OHI76_0" };
        _sinHW[GlobalEntityEnum.S_OH_LIGHT_LOGO] = new[] { "OHI78_1", "OHI78_0" };
        _sinHW[GlobalEntityEnum.S_OH_LIGHT_ANTI_COLLISION] = new[] { "OHI79_1", "OHI79_0" };
        _sinHW[GlobalEntityEnum.S_OH_LIGHT_WING] = new[] { "OHI80_1", "OHI80_0" };
        _sinHW[GlobalEntityEnum.S_OH_LIGHT_POSITION] = new[] { "OHI83_1", "OHI83_0" };
        _sinHW[GlobalEntityEnum.S_OH_LIGHT_WHEEL_WELL] = new[] { "OHI81_1", "OHI81_0" };
        // STROBE lists only _0 and _2, with no _1 address, so its array has two entries although
        // the suffixes reach 2.
        _sinHW[GlobalEntityEnum.S_OH_LIGHT_STROBE] = new[] { "OHI77_0", "OHI77_2" };
        _sinHW[GlobalEntityEnum.S_OH_ELT] = new[] { "OHI86_1", "OHI86_0" };
        _sinHW[GlobalEntityEnum.S_OH_LIGHT_DOME] = new[] { "OHI04_2", "OHI04_0", "OHI04_1" };
        _sinHW[GlobalEntityEnum.S_OH_WIPER_L] = new[] { "OHC09_0", "OHC09_1", "OHC09_2", "OHC09_3" };
        _sinHW[GlobalEntityEnum.S_OH_WIPER_R] = new[] { "OHC01_0", "OHC01_1", "OHC01_2", "OHC01_3" };
        // These entries use OHK-prefixed addresses without position suffixes, two per entity,
        // instead of the OHI/OHC prefix_suffix form above.
        _sinHW[GlobalEntityEnum.S_OH_LEDEVICES_TEST] = new[] { "OHK60", "OHK03" };
        _sinHW[GlobalEntityEnum.S_OH_TAT_TEST] = new[] { "OHK56", "OHK17" };
        _sinHW[GlobalEntityEnum.S_OH_BLEED_OVT_TEST] = new[] { "OHK54", "OHK27" };
        _sinHW[GlobalEntityEnum.S_OH_MACH_WARNING_TEST_1] = new[] { "OHK53", "OHK26" };
        _sinHW[GlobalEntityEnum.S_OH_MACH_WARNING_TEST_2] = new[] { "OHK50", "OHK23" };
        _sinHW[GlobalEntityEnum.S_OH_STALL_TEST_1] = new[] { "OHK52", "OHK25" };
        _sinHW[GlobalEntityEnum.S_OH_STALL_TEST_2] = new[] { "OHK51", "OHK24" };
        _sinHW[GlobalEntityEnum.S_OH_GROUND_CALL] = new[] { "OHK63", "OHK01" };
        _sinHW[GlobalEntityEnum.S_OH_ATTEND] = new[] { "OHK62", "OHK02" };
        // The loop enumerates _sinHW.Keys and indexes _sinHW inside. If CheckInputAddress ever
        // added to or removed from _sinHW, the enumeration would throw InvalidOperationException.
        // Every address of every switch is passed once with its entity.
        foreach (var sin in _sinHW.Keys)
        {
            foreach (var addr in _sinHW[sin])
            {
                CheckInputAddress(addr, sin);
            }
        }
        // These single-key addresses belong to entities that have no _sinHW entry, so the loop
        // above never reaches them and each one is passed to CheckInputAddress directly.
        CheckInputAddress("OHK04", GlobalEntityEnum.S_OH_IRS_KEY_1);
        CheckInputAddress("OHK05", GlobalEntityEnum.S_OH_IRS_KEY_4);
        CheckInputAddress("OHK06", GlobalEntityEnum.S_OH_IRS_KEY_7);
        CheckInputAddress("OHK07", GlobalEntityEnum.S_OH_IRS_KEY_ENT);
        CheckInputAddress("OHK08", GlobalEntityEnum.S_OH_IRS_KEY_2);
        CheckInputAddress("OHK09", GlobalEntityEnum.S_OH_IRS_KEY_5);
        CheckInputAddress("OHK10", GlobalEntityEnum.S_OH_IRS_KEY_8);
        CheckInputAddress("OHK11", GlobalEntityEnum.S_OH_IRS_KEY_0);
        CheckInputAddress("OHK12", GlobalEntityEnum.S_OH_IRS_KEY_3);
        CheckInputAddress("OHK13", GlobalEntityEnum.S_OH_IRS_KEY_6);
        CheckInputAddress("OHK14", GlobalEntityEnum.S_OH_IRS_KEY_9);
        CheckInputAddress("OHK15", GlobalEntityEnum.S_OH_IRS_KEY_CLR);
        CheckInputAddress("OHK16", GlobalEntityEnum.S_OH_ELEC_MAINT);
        CheckInputAddress("OHK20", GlobalEntityEnum.S_OH_VOICE_RECORDER_TEST);
        CheckInputAddress("OHK22", GlobalEntityEnum.S_OH_ALT_HORN_CUTOUT);
        CheckInputAddress("OHK28", GlobalEntityEnum.S_OH_TRIP_RESET);
        // S_OH_EEC1 and S_OH_EEC2 take their addresses from this list, not from _sinHW, so a
        // change to their inputs belongs here.
        CheckInputAddress("OHK18", GlobalEntityEnum.S_OH_EEC1);
        CheckInputAddress("OHK19", GlobalEntityEnum.S_OH_EEC2);
        #endregion
        #region Gauges
        // Each calibration array holds numbers in pairs; here the pairs are (0, 0) and (100, 300).
        // Most gauges have only two pairs.
        _sinGauge[GlobalEntityEnum.G_OH_OUTFLOW_VALVE] = new object[] { "OHGAUGE01", new CalibrationTable(new[] { 0, 0, 100, 300 }) };
        _sinGauge[GlobalEntityEnum.G_OH_DUCT_PRESS_R] = new object[] { "OHGAUGE02", new CalibrationTable(new[] { 0, 0, 80, 800 }) };
        _sinGauge[GlobalEntityEnum.G_OH_DUCT_PRESS_L] = new object[] { "OHGAUGE03", new CalibrationTable(new[] { 0, 0, 80, 800 }) };
        _sinGauge[GlobalEntityEnum.G_OH_TEMPERATURE] = new object[] { "OHGAUGE04", new CalibrationTable(new[] { 0, 0, 80, 763 }) };
        // Eleven pairs: the first number of each pair rises from -4000 to 4000 and the second from
        // 0 to 999, e.g. (-1000, 300), (0, 500), (1000, 700). The first numbers are not evenly
        // spaced, since steps of 500 occur near zero.
        _sinGauge[GlobalEntityEnum.G_OH_CABIN_VSI] = new object[] { "OHGAUGE05", new CalibrationTable(new[] { -4000, 0, -3000, 100, -2000, 200, -1000, 300, -500, 400, 0, 500, 500, 600, 1000, 700, 2000, 800, 3000, 900, 4000, 999 }) };
        // Ten pairs with uneven steps: going from 0 to 5 in the first number moves the second from
        // 0 to 189, while going from 40 to 50 moves it only from 918 to 999.
        _sinGauge[GlobalEntityEnum.G_OH_CABIN_ALT] = new object[] { "OHGAUGE06", new CalibrationTable(new[] { 0, 0, 5, 189, 10, 342, 15, 477, 20, 597, 25, 699, 30, 777, 35, 855, 40, 918, 50, 999 }) };
        _sinGauge[GlobalEntityEnum.G_OH_PRESS_DIFF] = new object[] { "OHGAUGE07", new CalibrationTable(new[] { 0, 0, 10, 970 }) };
        _sinGauge[GlobalEntityEnum.G_OH_CREW_OXYGEN] = new object[] { "OHGAUGE08", new CalibrationTable(new[] { 0, 0, 20, 740 }) };
        _sinGauge[GlobalEntityEnum.G_OH_EGT] = new object[] { "OHGAUGE09", new CalibrationTable(new[] { 0, 0, 1100, 740 }) };
        // The first pair starts at -56, so the first numbers can be negative; the second numbers
        // still start at 0 and reach 770 at 56.
        _sinGauge[GlobalEntityEnum.G_OH_FUEL_TEMP] = new object[] { "OHGAUGE10", new CalibrationTable(new[] { -56, 0, 56, 770 }) };
        #endregion

        #region sinLED

        // In most groups the high byte is shared and the low byte holds one bit (0x01 to 0x80), so
        // an entity is placed by its group and bit. Each code below follows the single-bit pattern,
        // so no two entities in a group share a bit.
        _sinLED1[GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP1] = 0x1101;
        _sinLED1[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT5] = 0x1102;
        _sinLED1[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT1] = 0x1104;
        _sinLED1[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT5] = 0x1108;
        // EXT_SLAT1 takes bit 0x80 although it is written before the 0x10 to 0x40 entries.
        // Insertion order in a dictionary has no effect on lookups, but a new entity in group 0x11
        // must avoid all eight bits, which are now taken.
        _sinLED1[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT1] = 0x1180;
        _sinLED1[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP1] = 0x1110;
        _sinLED1[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT1] = 0x1120;
        _sinLED1[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT5] = 0x1140;
        _sinLED1[GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_B] = 0x1201;
        _sinLED1[GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_A] = 0x1202;
        _sinLED1[GlobalEntityEnum.I_OH_HYD_STBY_LOW_QUANT] = 0x1204;
        _sinLED1[GlobalEntityEnum.I_OH_HYD_STBY_LOW_PRESS] = 0x1208;
        // STDBY_RUD_ON has a lit code but no entry in _ledDeviceInputs, so an indexer lookup for
        // it in that table throws KeyNotFoundException.
        _sinLED1[GlobalEntityEnum.I_OH_STDBY_RUD_ON] = 0x1210;
        _sinLED1[GlobalEntityEnum.I_OH_ELT] = 0x1220;
        _sinLED1[GlobalEntityEnum.I_OH_PSEU] = 0x1240;
        _sinLED1[GlobalEntityEnum.I_OH_YAW_DAMPER] = 0x1280;

        // Group 0x13 uses only bits 0x10 to 0x80; the lower four bits have no entity.
        _sinLED1[GlobalEntityEnum.I_OH_FEEL_DIFF_PRESS] = 0x1310;
        _sinLED1[GlobalEntityEnum.I_OH_SPEED_TRIM] = 0x1320;
        _sinLED1[GlobalEntityEnum.I_OH_MACH_TRIM] = 0x1340;
        _sinLED1[GlobalEntityEnum.I_OH_AUTO_SLAT] = 0x1380;

        // Group 0x14 uses bits 0x08 to 0x80, and each of these five entities also has an unlit
        // code in the next group.
        _sinLED1[GlobalEntityEnum.I_OH_CROSSFEED] = 0x1408;
        _sinLED1[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_R] = 0x1410;
        _sinLED1[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_R] = 0x1420;
        _sinLED1[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_L] = 0x1440;
        _sinLED1[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_L] = 0x1480;

        // Unlit codes reuse the lit bit with the high byte raised by one, e.g. CROSSFEED is 0x1408
        // lit and 0x1508 unlit, and ENG_VALVE_CLOSED_L is 0x1480 and 0x1580.
        _sinLED0[GlobalEntityEnum.I_OH_CROSSFEED] = 0x1508;
        _sinLED0[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_R] = 0x1510;
        _sinLED0[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_R] = 0x1520;
        _sinLED0[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_L] = 0x1540;
        _sinLED0[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_L] = 0x1580;

        _sinLED1[GlobalEntityEnum.I_OH_FUEL_PUMP_RA] = 0x1601;
        _sinLED1[GlobalEntityEnum.I_OH_FUEL_PUMP_RF] = 0x1602;
        _sinLED1[GlobalEntityEnum.I_OH_FUEL_PUMP_LF] = 0x1604;
        _sinLED1[GlobalEntityEnum.I_OH_FUEL_PUMP_LA] = 0x1608;
        _sinLED1[GlobalEntityEnum.I_OH_FUEL_PUMP_CR] = 0x1610;
        _sinLED1[GlobalEntityEnum.I_OH_FUEL_PUMP_CL] = 0x1620;
        _sinLED1[GlobalEntityEnum.I_OH_FILTER_BYPASS2] = 0x1640;
        _sinLED1[GlobalEntityEnum.I_OH_FILTER_BYPASS1] = 0x1680;

        _sinLED1[GlobalEntityEnum.I_OH_IRS_ONDC_L] = 0x2101;
        _sinLED1[GlobalEntityEnum.I_OH_IRS_DCFAIL_L] = 0x2102;
        _sinLED1[GlobalEntityEnum.I_OH_IRS_ALIGN_L] = 0x2104;
        _sinLED1[GlobalEntityEnum.I_OH_IRS_FAULT_L] = 0x2108;
        _sinLED1[GlobalEntityEnum.I_OH_IRS_ONDC_R] = 0x2110;
        _sinLED1[GlobalEntityEnum.I_OH_IRS_DCFAIL_R] = 0x2120;
        _sinLED1[GlobalEntityEnum.I_OH_IRS_ALIGN_R] = 0x2140;
        _sinLED1[GlobalEntityEnum.I_OH_IRS_FAULT_R] = 0x2180;
        // Group 0x22 has no entity on bit 0x01; DRIVE2 and DRIVE1 sit on 0x02 and 0x08 with
        // STDBY_POWER_OFF between them.
        _sinLED1[GlobalEntityEnum.I_OH_DRIVE2] = 0x2202;
        _sinLED1[GlobalEntityEnum.I_OH_STDBY_POWER_OFF] = 0x2204;
        _sinLED1[GlobalEntityEnum.I_OH_DRIVE1] = 0x2208;
        _sinLED1[GlobalEntityEnum.I_OH_BATT_DISCHARGE] = 0x2210;
        _sinLED1[GlobalEntityEnum.I_OH_TR_UNIT] = 0x2220;
        _sinLED1[GlobalEntityEnum.I_OH_ELEC] = 0x2240;
        _sinLED1[GlobalEntityEnum.I_OH_GPS] = 0x2280;
        _sinLED1[GlobalEntityEnum.I_OH_APU_MAINT] = 0x2304;
        _sinLED1[GlobalEntityEnum.I_OH_GEN_BUS_OFF1] = 0x2308;
        _sinLED1[GlobalEntityEnum.I_OH_GROUND_POWER_AVAILABLE] = 0x2310;
        _sinLED1[GlobalEntityEnum.I_OH_GEN_BUS_OFF2] = 0x2340;
        _sinLED1[GlobalEntityEnum.I_OH_APU_GEN_OFF] = 0x2380;
        // APU_OVERSPEED has a lit code but no id in _ledDeviceInputs; bit 0x01 of group 0x24 is
        // not assigned.
        _sinLED1[GlobalEntityEnum.I_OH_APU_OVERSPEED] = 0x2402;
        _sinLED1[GlobalEntityEnum.I_OH_APU_FAULT] = 0x2404;
        _sinLED1[GlobalEntityEnum.I_OH_APU_LOW_OIL_PRESSURE] = 0x2408;
        _sinLED1[GlobalEntityEnum.I_OH_TRANS_OFF1] = 0x2410;
        _sinLED1[GlobalEntityEnum.I_OH_SOURCE_OFF1] = 0x2420;
        _sinLED1[GlobalEntityEnum.I_OH_TRANS_OFF2] = 0x2440;
        _sinLED1[GlobalEntityEnum.I_OH_SOURCE_OFF2] = 0x2480;

        _sinLED1[GlobalEntityEnum.I_OH_DOOR_EQUIP] = 0x3102;
        _sinLED1[GlobalEntityEnum.I_OH_CALL] = 0x3104;
        _sinLED1[GlobalEntityEnum.I_OH_EMERG_EXIT_LIGHTS] = 0x3110;
        _sinLED1[GlobalEntityEnum.I_OH_EQUIP_COOLING_EXHAUST] = 0x3120;
        _sinLED1[GlobalEntityEnum.I_OH_EQUIP_COOLING_SUPPLY] = 0x3140;
        _sinLED1[GlobalEntityEnum.I_OH_LAV_SMOKE] = 0x3180;

        // Group 0x41 holds ASP3 entities, not OH ones, and none of them appears in
        // _ledDeviceInputs.
        _sinLED1[GlobalEntityEnum.I_ASP3_VHF_1_SEND] = 0x4101;
        _sinLED1[GlobalEntityEnum.I_ASP3_VHF_2_SEND] = 0x4102;
        _sinLED1[GlobalEntityEnum.I_ASP3_NAV_2_REC] = 0x4104;
        _sinLED1[GlobalEntityEnum.I_ASP3_NAV_1_REC] = 0x4108;
        _sinLED1[GlobalEntityEnum.I_ASP3_VHF_1_REC] = 0x4110;
        _sinLED1[GlobalEntityEnum.I_ASP3_VHF_2_REC] = 0x4120;
        _sinLED1[GlobalEntityEnum.I_ASP3_ADF_2_REC] = 0x4140;
        _sinLED1[GlobalEntityEnum.I_ASP3_ADF_1_REC] = 0x4180;

        _sinLED1[GlobalEntityEnum.I_OH_EEC2] = 0x4201;
        _sinLED1[GlobalEntityEnum.I_OH_EEC_ALTN2] = 0x4202;
        _sinLED1[GlobalEntityEnum.I_OH_EEC1] = 0x4204;
        _sinLED1[GlobalEntityEnum.I_OH_EEC_ALTN1] = 0x4208;
        _sinLED1[GlobalEntityEnum.I_OH_ENGINE_CONTROL1] = 0x4210;
        _sinLED1[GlobalEntityEnum.I_OH_REVERSER1] = 0x4220;
        _sinLED1[GlobalEntityEnum.I_OH_REVERSER2] = 0x4240;
        _sinLED1[GlobalEntityEnum.I_OH_ENGINE_CONTROL2] = 0x4280;
        // MARKER_REC takes bit 0x01 of group 0x43, so the window heat and gear entries below share
        // that group and use only bits 0x02 to 0x80.
        _sinLED1[GlobalEntityEnum.I_ASP3_MARKER_REC] = 0x4301;

        _sinLED1[GlobalEntityEnum.I_OH_WINDOW_HEAT_FR] = 0x4302;
        _sinLED1[GlobalEntityEnum.I_OH_WINDOW_HEAT_SR] = 0x4304;
        _sinLED1[GlobalEntityEnum.I_OH_GEAR_NOSE_DOWN] = 0x4308;
        _sinLED1[GlobalEntityEnum.I_OH_WINDOW_HEAT_SL] = 0x4310;
        _sinLED1[GlobalEntityEnum.I_OH_WINDOW_HEAT_FL] = 0x4320;
        _sinLED1[GlobalEntityEnum.I_OH_GEAR_RIGHT_DOWN] = 0x4340;
        _sinLED1[GlobalEntityEnum.I_OH_GEAR_LEFT_DOWN] = 0x4380;

        _sinLED1[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SL] = 0x4401;
        _sinLED1[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FL] = 0x4402;
        _sinLED1[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FR] = 0x4404;
        _sinLED1[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SR] = 0x4408;
        _sinLED1[GlobalEntityEnum.I_OH_PASS_OXY_ON] = 0x4410;
        _sinLED1[GlobalEntityEnum.I_OH_COWL_AI_L] = 0x4420;
        _sinLED1[GlobalEntityEnum.I_OH_COWL_AI_R] = 0x4440;
        // VOICE_RECORDER_STATUS fills the last free bit of group 0x44 but has no id in
        // _ledDeviceInputs.
        _sinLED1[GlobalEntityEnum.I_OH_VOICE_RECORDER_STATUS] = 0x4480;

        _sinLED1[GlobalEntityEnum.I_OH_CAPT_PITOT] = 0x4501;
        _sinLED1[GlobalEntityEnum.I_OH_ELEV_PITOT1] = 0x4502;
        _sinLED1[GlobalEntityEnum.I_OH_ALPHA_VANE1] = 0x4504;
        _sinLED1[GlobalEntityEnum.I_OH_TEMP_PROBE] = 0x4508;
        _sinLED1[GlobalEntityEnum.I_OH_CO_PITOT] = 0x4510;
        _sinLED1[GlobalEntityEnum.I_OH_ELEV_PITOT2] = 0x4520;
        _sinLED1[GlobalEntityEnum.I_OH_ALPHA_VANE2] = 0x4540;
        _sinLED1[GlobalEntityEnum.I_OH_AUX_PITOT] = 0x4580;
        // Group 0x46 uses only the upper four bits, and each of its four entities has an unlit
        // code in group 0x47 on the same bit, e.g. WAI_VALVE_R is 0x4610 lit and 0x4710 unlit.
        _sinLED1[GlobalEntityEnum.I_OH_WAI_VALVE_R] = 0x4610;
        _sinLED1[GlobalEntityEnum.I_OH_WAI_VALVE_L] = 0x4620;
        _sinLED1[GlobalEntityEnum.I_OH_COWL_VALVE_R] = 0x4640;
        _sinLED1[GlobalEntityEnum.I_OH_COWL_VALVE_L] = 0x4680;

        _sinLED0[GlobalEntityEnum.I_OH_WAI_VALVE_R] = 0x4710;
        _sinLED0[GlobalEntityEnum.I_OH_WAI_VALVE_L] = 0x4720;
        _sinLED0[GlobalEntityEnum.I_OH_COWL_VALVE_R] = 0x4740;
        _sinLED0[GlobalEntityEnum.I_OH_COWL_VALVE_L] = 0x4780;

        _sinLED1[GlobalEntityEnum.I_OH_ENG_HYD_PUMP_L] = 0x4801;
        _sinLED1[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_2] = 0x4802;
        _sinLED1[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_1] = 0x4804;
        _sinLED1[GlobalEntityEnum.I_OH_ENG_HYD_PUMP_R] = 0x4808;
        _sinLED1[GlobalEntityEnum.I_OH_DOOR_FWD_CARGO] = 0x4810;
        _sinLED1[GlobalEntityEnum.I_OH_DOOR_AFT_CARGO] = 0x4820;
        _sinLED1[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_OVHT_1] = 0x4840;
        _sinLED1[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_OVHT_2] = 0x4880;

        _sinLED1[GlobalEntityEnum.I_OH_DOOR_FWD_ENTRY] = 0x4901;
        _sinLED1[GlobalEntityEnum.I_OH_DOOR_RIGHT_AFT_OVERWING] = 0x4902;
        _sinLED1[GlobalEntityEnum.I_OH_DOOR_LEFT_FWD_OVERWING] = 0x4904;
        _sinLED1[GlobalEntityEnum.I_OH_DOOR_LEFT_AFT_OVERWING] = 0x4908;
        _sinLED1[GlobalEntityEnum.I_OH_DOOR_AFT_ENTRY] = 0x4910;
        _sinLED1[GlobalEntityEnum.I_OH_DOOR_FWD_SERVICE] = 0x4920;
        _sinLED1[GlobalEntityEnum.I_OH_DOOR_RIGHT_FWD_OVERWING] = 0x4940;
        _sinLED1[GlobalEntityEnum.I_OH_DOOR_AFT_SERVICE] = 0x4980;

        // Group 0x51 uses bits 0x02, 0x04, 0x08, 0x10 and 0x80, which leaves 0x01, 0x20 and 0x40
        // free.
        _sinLED1[GlobalEntityEnum.I_OH_ZONE_TEMP_CONT] = 0x5102;
        _sinLED1[GlobalEntityEnum.I_OH_ZONE_TEMP_FWD] = 0x5104;
        _sinLED1[GlobalEntityEnum.I_OH_FLIGHT_REC] = 0x5108;
        _sinLED1[GlobalEntityEnum.I_OH_ZONE_TEMP_AFT] = 0x5110;
        _sinLED1[GlobalEntityEnum.I_OH_DUALBLEED] = 0x5180;

        _sinLED1[GlobalEntityEnum.I_OH_PRES_AUTO_FAIL] = 0x5201;
        _sinLED1[GlobalEntityEnum.I_OH_PRES_OFFSCHED] = 0x5202;
        _sinLED1[GlobalEntityEnum.I_OH_PACK_R] = 0x5204;
        _sinLED1[GlobalEntityEnum.I_OH_WINGBODY_OVT_R] = 0x5208;
        _sinLED1[GlobalEntityEnum.I_OH_BLEED_TRIP_R] = 0x5210;
        _sinLED1[GlobalEntityEnum.I_OH_BLEED_TRIP_L] = 0x5220;
        _sinLED1[GlobalEntityEnum.I_OH_WINGBODY_OVT_L] = 0x5240;
        _sinLED1[GlobalEntityEnum.I_OH_PACK_L] = 0x5280;
        // Group 0x53 assigns only bits 0x01, 0x02, 0x10 and 0x80.
        _sinLED1[GlobalEntityEnum.I_OH_PRES_MANUAL] = 0x5301;
        _sinLED1[GlobalEntityEnum.I_OH_PRES_ALTN] = 0x5302;
        _sinLED1[GlobalEntityEnum.I_OH_RAMDOOR_R] = 0x5310;
        _sinLED1[GlobalEntityEnum.I_OH_RAMDOOR_L] = 0x5380;
        #endregion

        // Poll is subscribed after every table is filled, so when Poll runs it finds the tables
        // complete. Because it is subscribed before the ReceivedData call below, any
        // CollectionChanged raised by that call already reaches Poll.
        CollectionChanged += Poll;

        // Comes last among the setup steps, after the tables and the Poll subscription, so
        // whatever this call triggers sees a fully built panel.
        ReceivedData("Q001");
        // Computed once at construction: the current time plus five seconds, kept as a local.
        DateTime lastLEDCheck = DateTime.Now.AddSeconds(5);
        // The lambda captures lastLEDCheck, so every later PortStateChanged event compares against
        // the same construction-time deadline, and the lambda keeps that local alive as long as
        // the handler stays subscribed.
        PortStateChanged += () =>
        {
            // For PortStateChanged events raised within five seconds of construction, the handler
            // returns here.
            if (DateTime.Now < lastLEDCheck)
                return;
        };
    }

    #region unimplemented base class members

    /// <summary>
    /// Empty body: turning the backlight on or off has no effect in this class.
    /// </summary>
    public void SetBacklight(bool on)
    {
    }

    /// <summary>
    /// Returns true on every call, whatever the connection or port state.
    /// </summary>
    public bool IsActive() => true;

    /// <summary>
    /// Empty body: the lockState dictionary is accepted but not read.
    /// </summary>
    public void SetPowerOnStates(Dictionary<BeldaLor.IndicatorColor, int[]> lockState)
    {
    }

    /// <summary>
    /// Empty body: the powered flag is not stored or acted on.
    /// </summary>
    public void SetPowered(bool powered)
    {
    }

    /// <summary>
    /// Empty body: the address and both flags are ignored, so nothing is sent from here.
    /// </summary>
    public void SendMappedHardwareInput(HardwareAddress hardwareInput, bool button, bool state)
    {
    }

    /// <summary>
    /// The only interface method here that does work: it passes a fixed string to ReceivedData,
    /// just as the constructor does with a different string.
    /// </summary>
    public void Refresh4()
    {
        ReceivedData("K999");
    }

    /// <summary>
    /// Empty body: this class adds no shutdown steps of its own.
    /// </summary>
    public void Shutdown()
    {
    }

    /// <summary>
    /// Empty body: the id and both flags are ignored.
    /// </summary>
    public void ApplyEntityFlags(GlobalEntityId id, bool first, bool second)
    {
    }

    /// <summary>
    /// Returns the same "ICS" literal that the constructor passes to the base class; the two are
    /// separate literals, so changing one does not change the other.
    /// </summary>
    public string PanelName()
    {
        return "ICS";
    }

    /// <summary>
    /// Empty body: incoming indicator values are not stored or shown.
    /// </summary>
    public void UpdateIndicatorValue(GlobalEntityId id, double value)
    {
    }
    #endregion
}
#endregion
