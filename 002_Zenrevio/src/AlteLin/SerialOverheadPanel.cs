/*
 * Drives an overhead switch and indicator panel over a serial link at 115200 baud with one stop
 * bit, turning panel-view calls into text commands. The constructor fills the switch-code, alias
 * and indicator-index tables, builds the tree node, and sends three start-up commands.
 * SetAnalogValue reads those tables to choose one of four message forms for a given entity, and
 * GetIndicatorIndex reads the indicator table. SendPayload turns arrays of {port, index, code} LED
 * entries into one zero-padded command per port. Many interface members have empty bodies and
 * accept calls without effect.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CyvoTor;
using BeldaLor;
using ObdeTro;


namespace AlteLin
{
    partial class SerialOverheadPanel : SerialConnection, IPanelView, IDeviceNotifier
    {
        /// <summary>
        /// Built once in the constructor and returned as the same instance by every CreateTreeNode
        /// call.
        /// </summary>
        private System.Windows.Forms.TreeNode _treeNode;
        private String _panelName;
        /// <summary>
        /// Maps each switch entity to its position codes. In the last branch of SetAnalogValue, the
        /// array index is the position value, so the order of codes in each array decides which
        /// code a given value sends.
        /// </summary>
        private Dictionary<GlobalEntityEnum, String[]> _switchCodes = new Dictionary<GlobalEntityEnum, String[]>();
        /// <summary>
        /// Maps a secondary position code to the primary code of the same switch. SetAnalogValue
        /// looks this dictionary up by the entity's Name for multi-position switches, so that Name
        /// must be one of these keys or the lookup throws KeyNotFoundException.
        /// </summary>
        private Dictionary<String, String> _switchAliases = new Dictionary<String, String>();

        /// <summary>
        /// SetIndicatorState only ever overwrites an existing entry here. An entity with no key in
        /// this dictionary is ignored by it.
        /// </summary>
        private Dictionary<GlobalEntityEnum, int> _indicatorBlinkCounters = new Dictionary<GlobalEntityEnum, int>();
        /// <summary>
        /// Indicator entity to numeric indicator index. GetIndicatorIndex returns null for any
        /// entity that has no entry.
        /// </summary>
        private Dictionary<GlobalEntityEnum, int> _indicatorIndices = new Dictionary<GlobalEntityEnum, int>();

        /// <summary>
        /// Each entry is {port letter, slot index, LED code}, the shape SendPayload reads. Each
        /// port letter appears once, so SendPayload would send one command per letter. For 'A' at
        /// slot 16 it would build 16 "00" pairs followed by the code.
        /// </summary>
        private Object[][] _ledConfig = new object[][] { new object[] { 'A', 16, PanelLedCode.LED_HIGH }, new object[] { 'B', 1, PanelLedCode.LED_HIGH }, new object[] { 'C', 2, PanelLedCode.LED_HIGH }, new object[] { 'D', 3, PanelLedCode.LED_HIGH }, new object[] { 'E', 4, PanelLedCode.LED_HIGH }, new object[] { 'F', 5, PanelLedCode.LED_HIGH }, new object[] { 'G', 6, PanelLedCode.LED_HIGH }, new object[] { 'H', 7, PanelLedCode.LED_HIGH }, new object[] { 'I', 8, PanelLedCode.LED_HIGH }, new object[] { 'J', 9, PanelLedCode.LED_HIGH }, new object[] { 'K', 10, PanelLedCode.LED_HIGH }, new object[] { 'L', 11, PanelLedCode.LED_HIGH }, new object[] { 'M', 12, PanelLedCode.LED_HIGH }, new object[] { 'N', 23, PanelLedCode.LED_HIGH } };
        /// <summary>
        /// Ports A, B and C each get two slots, one green and one red, so each port's command
        /// carries two codes. Any slots in between are padded with "00".
        /// </summary>
        private Object[][] _statusLedConfig = new object[][] { new object[] { 'A', 10, PanelLedCode.LED_STATUS_GREEN }, new object[] { 'A', 24, PanelLedCode.LED_STATUS_RED }, new object[] { 'B', 19, PanelLedCode.LED_STATUS_GREEN }, new object[] { 'B', 18, PanelLedCode.LED_STATUS_RED }, new object[] { 'C', 27, PanelLedCode.LED_STATUS_GREEN }, new object[] { 'C', 26, PanelLedCode.LED_STATUS_RED } };
        /// <summary>
        /// The slot indices are distinct within each port, which matters because SendPayload adds
        /// them to a per-port Dictionary, where a repeated index throws. Port A's highest slot is
        /// 30, so its payload is 31 pairs long.
        /// </summary>
        private Object[][] _spareLedConfig = new Object[][] { new Object[] { 'A', 9, PanelLedCode.LED_HIGH },  new Object[] { 'A', 15, PanelLedCode.LED_HIGH },  new Object[] { 'A', 18, PanelLedCode.LED_HIGH }, new Object[] { 'A', 19, PanelLedCode.LED_HIGH },  new Object[] { 'B', 20, PanelLedCode.LED_HIGH }, new Object[] { 'A', 28, PanelLedCode.LED_HIGH },  new Object[] { 'A', 30, PanelLedCode.LED_HIGH}, new Object[] { 'B', 0, PanelLedCode.LED_HIGH }, new Object[] { 'B', 1, PanelLedCode.LED_HIGH }, new Object[] { 'C', 15, PanelLedCode.LED_HIGH }, new Object[] { 'C', 16, PanelLedCode.LED_HIGH }, new Object[] { 'C', 23, PanelLedCode.LED_HIGH }, new Object[] { 'C', 24, PanelLedCode.LED_HIGH }, new Object[] { 'C', 7, PanelLedCode.LED_HIGH }, new Object[] { 'C', 11, PanelLedCode.LED_HIGH } };

        /// <summary>
        /// Entries here are {port letter, rate code} pairs with no slot index, unlike the LED
        /// tables above.
        /// </summary>
        private object[][] _refreshRateConfig = new Object[][] { new object[] { 'A', PanelLedCode.REFRESHRATE_50HZ }, new object[] { 'B', PanelLedCode.REFRESHRATE_50HZ } };

        /// <summary>
        /// Firmware and board details start as null. GetNames prints revision and version, and a
        /// null value concatenates as an empty string, giving "OK (r,v)".
        /// </summary>
        private int? _firmwareVersion;
        private int? _firmwareRevision;
        private int? _boardType;
        private int? _boardId;
        /// <summary>
        /// Nullable status bytes and 16-bit values, null until assigned.
        /// </summary>
        private byte? _statusA;
        private byte? _statusB;
        private ushort? _valueA;
        private ushort? _valueB; 
        private ushort? _valueC; 


        /// <summary>
        /// Opens the port at 115200 baud with one stop bit and the overhead support tag. The body
        /// then fills every lookup table before any command is sent.
        /// </summary>
        public SerialOverheadPanel(string portName) : base(portName, VrInsightOverheadSupport.tag, 115200, StopBits.One)
        {
            //Line 1
            _switchCodes[GlobalEntityEnum.S_OH_FLT_CTRL_A] = new String[] { "SWSS2861", "SWSS2860", "SWSS2870" };
            // Alias entries are added with Dictionary.Add, so each secondary code may appear only
            // once across the whole constructor, or construction throws ArgumentException.
            _switchAliases.Add("SWSS2871", "SWSS2861");

            // Three-position switches list three codes. The alias added next maps a further code
            // onto the first or second of them.
            _switchCodes[GlobalEntityEnum.S_OH_FLT_CTRL_B] = new String[] { "SWSS2841", "SWSS2840", "SWSS2850"};
            _switchAliases.Add("SWSS2851", "SWSS2841");

            // Two-position switches list the code for position 0 first, then position 1. A value
            // of 1 in SetAnalogValue's last branch sends the second code.
            _switchCodes[GlobalEntityEnum.S_OH_ALT_FLAPS] = new String[] { "SWSS2811", "SWSS2810" };
            // The alias maps SWSS2821 to SWSS2831, the first code here, even though SWSS2820 sits
            // at index 1.
            _switchCodes[GlobalEntityEnum.S_OH_ALT_FLAP_CTRL] = new String[] { "SWSS2831", "SWSS2820" ,"SWSS2830"};
            _switchAliases.Add("SWSS2821", "SWSS2831");

            _switchCodes[GlobalEntityEnum.S_OH_SPOILER_A] = new String[] { "SWSS2711", "SWSS2710" };
            _switchCodes[GlobalEntityEnum.S_OH_SPOILER_B] = new String[] { "SWSS2721", "SWSS2720" };
            _switchCodes[GlobalEntityEnum.S_OH_YAW_DAMPER] = new String[] { "SWSS2701", "SWSS2700" };

            _switchCodes[GlobalEntityEnum.S_OH_VHF_NAV] = new String[] { "SWSS2761", "SWSS2760" , "SWSS2770"};
            _switchAliases.Add("SWSS2771", "SWSS2761");

            _switchCodes[GlobalEntityEnum.S_OH_IRS_SEL] = new String[] { "SWSS2741", "SWSS2740" ,"SWSS2750" };
            _switchAliases.Add("SWSS2751", "SWSS2741");

            //Line 2
            _switchCodes[GlobalEntityEnum.S_OH_DISP_PAN] = new String[] { "SWSS2621", "SWSS2620" ,"SWSS2630"};
            _switchAliases.Add("SWSS2631", "SWSS2621");

            _switchCodes[GlobalEntityEnum.S_OH_DISPLAY_SOURCE] = new String[] { "SWSS2601", "SWSS2600" ,"SWSS2610"};
            _switchAliases.Add("SWSS2611", "SWSS2601");

            _switchCodes[GlobalEntityEnum.S_OH_CROSSFEED] = new String[] { "SWSS2641", "SWSS2640" };

            _switchCodes[GlobalEntityEnum.S_OH_FUEL_PUMP_CL] = new String[] { "SWSS2671", "SWSS2670" };
            _switchCodes[GlobalEntityEnum.S_OH_FUEL_PUMP_CR] = new String[] { "SWSS2661", "SWSS2660" };
            _switchCodes[GlobalEntityEnum.S_OH_FUEL_PUMP_LA] = new String[] { "SWSS2541", "SWSS2540" };
            _switchCodes[GlobalEntityEnum.S_OH_FUEL_PUMP_LF] = new String[] { "SWSS2551", "SWSS2550" };
            _switchCodes[GlobalEntityEnum.S_OH_FUEL_PUMP_RA] = new String[] { "SWSS2571", "SWSS2570" };
            _switchCodes[GlobalEntityEnum.S_OH_FUEL_PUMP_RF] = new String[] { "SWSS2561", "SWSS2560" };

            //Line 3
            _switchCodes[GlobalEntityEnum.S_OH_LIGHT_MAIN_RET1] = new String[] { "SWSS2531", "SWSS2530" };
            // The four main landing light entities share one code pair, so setting any of them
            // sends the same code to the panel.
            _switchCodes[GlobalEntityEnum.S_OH_LIGHT_MAIN_RET2] = new String[] { "SWSS2531", "SWSS2530" };
            _switchCodes[GlobalEntityEnum.S_OH_LIGHT_MAIN_FIXED1] = new String[] { "SWSS2531", "SWSS2530" };
            _switchCodes[GlobalEntityEnum.S_OH_LIGHT_MAIN_FIXED2] = new String[] { "SWSS2531", "SWSS2530" };
            _switchCodes[GlobalEntityEnum.S_OH_LIGHT_RWY1] = new String[] { "SWSS2521", "SWSS2520" };
            _switchCodes[GlobalEntityEnum.S_OH_LIGHT_RWY2] = new String[] { "SWSS2511", "SWSS2510" };
            _switchCodes[GlobalEntityEnum.S_OH_LIGHT_TAXI] = new String[] { "SWSS2501", "SWSS2500" };
            _switchCodes[GlobalEntityEnum.S_OH_LIGHT_LOGO] = new String[] { "SWSS1451", "SWSS1450" };
            // Position and strobe lights share one code pair, so either entity sends the same
            // code.
            _switchCodes[GlobalEntityEnum.S_OH_LIGHT_POSITION] = new String[] { "SWSS2730", "SWSS1440" };
            _switchCodes[GlobalEntityEnum.S_OH_LIGHT_STROBE] = new String[] { "SWSS2730", "SWSS1440" };
            _switchCodes[GlobalEntityEnum.S_OH_LIGHT_ANTI_COLLISION] = new String[] { "SWSS1531", "SWSS1530" };
            _switchCodes[GlobalEntityEnum.S_OH_LIGHT_WING] = new String[] { "SWSS1521", "SWSS1520" };
            _switchCodes[GlobalEntityEnum.S_OH_LIGHT_WHEEL_WELL] = new String[] { "SWSS1511", "SWSS1510" };

            //Line 4
            _switchCodes[GlobalEntityEnum.S_OH_APU] = new String[] { "SWSS2440", "SWSS2441", "SWSS2450" };
            _switchAliases.Add("SWSS2451", "SWSS2441");

            _switchCodes[GlobalEntityEnum.S_OH_SOURCE_GEN1] = new String[] { "SWSS2461", "SWSS2460" ,"SWSS2470" };
            _switchAliases.Add("SWSS2471", "SWSS2461");

            _switchCodes[GlobalEntityEnum.S_OH_SOURCE_APU1] = new String[] { "SWSS2341", "SWSS2340", "SWSS2350" };
            _switchAliases.Add("SWSS2351", "SWSS2341");

            _switchCodes[GlobalEntityEnum.S_OH_SOURCE_APU2] = new String[] { "SWSS2331", "SWSS2330", "SWSS2320" };
            _switchAliases.Add("SWSS2321", "SWSS2331");

            _switchCodes[GlobalEntityEnum.S_OH_SOURCE_GEN2] = new String[] { "SWSS2301", "SWSS2300", "SWSS2310" };
            _switchAliases.Add("SWSS2311", "SWSS2301");

            _switchCodes[GlobalEntityEnum.S_OH_BUS_TRANSFER] = new String[] { "SWSS2371", "SWSS2370" };

            //Line 5
            _switchCodes[GlobalEntityEnum.S_OH_GROUND_POWER] = new String[] { "SWSS1600", "SWSS1601", "SWSS2240" };
            _switchAliases.Add("SWSS2241", "SWSS1601");

            _switchCodes[GlobalEntityEnum.S_OH_DISCONNECT1] = new String[] { "SWSS2250", "SWSS2251" };
            _switchCodes[GlobalEntityEnum.S_OH_DISCONNECT2] = new String[] { "SWSS2230", "SWSS2231" };

            _switchCodes[GlobalEntityEnum.S_OH_STANDBY_POWER] = new String[] { "SWSS2270", "SWSS2271", "SWSS2200" };
            _switchAliases.Add("SWSS2201", "SWSS2271");

            _switchCodes[GlobalEntityEnum.S_OH_BATTERY] = new String[] { "SWSS2101", "SWSS2100" };
            _switchCodes[GlobalEntityEnum.S_OH_GALLEY] = new String[] { "SWSS2211", "SWSS2210" };
            // Eight codes make an eight-position selector. In SetAnalogValue's last branch, values
            // 0 to 7 index it, and any value from 8 up throws IndexOutOfRangeException.
            _switchCodes[GlobalEntityEnum.S_OH_ELEC_DC] = new String[] { "SWSS2040", "SWSS2050", "SWSS2060", "SWSS2070", "SWSS2000", "SWSS2010", "SWSS2020", "SWSS2030" };
            // A seven-position selector, so values 0 to 6 are valid indices.
            _switchCodes[GlobalEntityEnum.S_OH_ELEC_AC] = new String[] { "SWSS2170", "SWSS2160", "SWSS2150", "SWSS2140", "SWSS2130", "SWSS2120", "SWSS2110" };


            //Line 6
            _switchCodes[GlobalEntityEnum.S_OH_EQUIP_COOLING_SUPPLY] = new String[] { "SWSS1131", "SWSS1130" };
            _switchCodes[GlobalEntityEnum.S_OH_EQUIP_COOLING_EXHAUST] = new String[] { "SWSS1121", "SWSS1120" };
            _switchCodes[GlobalEntityEnum.S_OH_EMERG_EXIT_LIGHTS] = new String[] { "SWSS1100", "SWSS1101", "SWSS1110" };
            _switchAliases.Add("SWSS1111", "SWSS1101");
            _switchCodes[GlobalEntityEnum.S_OH_NO_SMOKING] = new String[] { "SWSS1230", "SWSS1231", "SWSS1220" };
            _switchAliases.Add("SWSS1221", "SWSS1231");

            _switchCodes[GlobalEntityEnum.S_OH_SEATBELT] = new String[] { "SWSS1250", "SWSS1251", "SWSS1240" };
            _switchAliases.Add("SWSS1241", "SWSS1251");

            _switchCodes[GlobalEntityEnum.S_OH_ATTEND] = new String[] { "SWSS1201", "SWSS1200" };
            _switchCodes[GlobalEntityEnum.S_OH_GROUND_CALL] = new String[] { "SWSS1211", "SWSS1210" };

            //Line 7
            _switchCodes[GlobalEntityEnum.S_OH_WINDOW_HEAT_SL] = new String[] { "SWSS1041", "SWSS1040" };
            _switchCodes[GlobalEntityEnum.S_OH_WINDOW_HEAT_FL] = new String[] { "SWSS1051", "SWSS1050" };
            _switchCodes[GlobalEntityEnum.S_OH_WINDOW_HEAT_FR] = new String[] { "SWSS1011", "SWSS1010" };
            _switchCodes[GlobalEntityEnum.S_OH_WINDOW_HEAT_SR] = new String[] { "SWSS1001", "SWSS1000" };
            _switchCodes[GlobalEntityEnum.S_OH_WINDOW_HEAT_TEST] = new String[] { "SWSS1031", "SWSS1030", "SWSS1020" };
            _switchAliases.Add("SWSS1021", "SWSS1031");            

            _switchCodes[GlobalEntityEnum.S_OH_PROBE_HEAT_A] = new String[] { "SWSS1071", "SWSS1070" };
            _switchCodes[GlobalEntityEnum.S_OH_PROBE_HEAT_B] = new String[] { "SWSS1061", "SWSS1060" };

            _switchCodes[GlobalEntityEnum.S_OH_WAI] = new String[] { "SWSS1611", "SWSS1610" };
            _switchCodes[GlobalEntityEnum.S_OH_ENGINE_AI1] = new String[] { "SWSS1621", "SWSS1620" };
            _switchCodes[GlobalEntityEnum.S_OH_ENGINE_AI2] = new String[] { "SWSS1631", "SWSS1630" };

            _switchCodes[GlobalEntityEnum.S_OH_ENG_HYD_PUMP_L] = new String[] { "SWSS1171", "SWSS1170" };
            _switchCodes[GlobalEntityEnum.S_OH_ENG_HYD_PUMP_R] = new String[] { "SWSS1141", "SWSS1140" };
            _switchCodes[GlobalEntityEnum.S_OH_ELEC_HYD_PUMP_1] = new String[] { "SWSS1151", "SWSS1150" };
            _switchCodes[GlobalEntityEnum.S_OH_ELEC_HYD_PUMP_2] = new String[] { "SWSS1161", "SWSS1160" };

            //Line 8
            _switchCodes[GlobalEntityEnum.S_OH_IGNITION_SELECT] = new String[] { "SWSS1421", "SWSS1420" ,"SWSS1430" };
            _switchAliases.Add("SWSS1431", "SWSS1421");

            // Four codes per engine start switch, one for each position index from 0 to 3.
            _switchCodes[GlobalEntityEnum.S_OH_ENG_START_L] = new String[] { "SWSS1320", "SWSS1330" ,"SWSS1310", "SWSS1300"};
            _switchCodes[GlobalEntityEnum.S_OH_ENG_START_R] = new String[] { "SWSS1400", "SWSS1410" ,"SWSS1470", "SWSS1460"};

            //Line 9
            _switchCodes[GlobalEntityEnum.S_OH_PRESS_MODE] = new String[] { "SWSS1551", "SWSS1550" ,"SWSS1560" };
            // This alias points at SWSS1550, the second code, not the first.
            _switchAliases.Add("SWSS1561", "SWSS1550");

            _switchCodes[GlobalEntityEnum.S_OH_OUTFLOW_VALVE] = new String[] { "SWSS1501", "SWSS1570", "SWSS1500" };
            _switchAliases.Add("SWSS1571", "SWSS1501");

            _switchCodes[GlobalEntityEnum.S_OH_BLEED_L] = new String[] { "SWSS1651", "SWSS1650" };
            _switchCodes[GlobalEntityEnum.S_OH_BLEED_APU] = new String[] { "SWSS1661", "SWSS1660" };
            _switchCodes[GlobalEntityEnum.S_OH_BLEED_R] = new String[] { "SWSS1671", "SWSS1670" };
            _switchCodes[GlobalEntityEnum.S_OH_TRIP_RESET] = new String[] { "SWSS1641", "SWSS1640" };

            _switchCodes[GlobalEntityEnum.S_OH_PACK_L] = new String[] { "SWSS1730", "SWSS1731" ,"SWSS1720"};
            _switchAliases.Add("SWSS1721", "SWSS1731");

            _switchCodes[GlobalEntityEnum.S_OH_PACK_R] = new String[] { "SWSS1760", "SWSS1761", "SWSS1750" };
            _switchAliases.Add("SWSS1751", "SWSS1761");

            _switchCodes[GlobalEntityEnum.S_OH_PNEUMATIC_ISOLATION] = new String[] { "SWSS1701", "SWSS1700", "SWSS1770" };
            _switchAliases.Add("SWSS1771", "SWSS1701");

            _switchCodes[GlobalEntityEnum.S_OH_RECIRC_L] = new String[] { "SWSS1711", "SWSS1710" };
            _switchCodes[GlobalEntityEnum.S_OH_RECIRC_R] = new String[] { "SWSS1741", "SWSS1740" };

            //BOTTOM
            _switchCodes[GlobalEntityEnum.S_OH_ALT_HORN_CUTOUT] = new String[] { "SWSS1261", "SWSS1260" };

            //Indicator lights
            _indicatorIndices[GlobalEntityEnum.I_OH_YAW_DAMPER] = 117;
            _indicatorIndices[GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_A] = 107;
            _indicatorIndices[GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_B] = 106;
            _indicatorIndices[GlobalEntityEnum.I_OH_HYD_STBY_LOW_QUANT] = 105;
            _indicatorIndices[GlobalEntityEnum.I_OH_HYD_STBY_LOW_PRESS] = 104;
            _indicatorIndices[GlobalEntityEnum.I_OH_FEEL_DIFF_PRESS] = 103;
            _indicatorIndices[GlobalEntityEnum.I_OH_SPEED_TRIM] = 114;
            _indicatorIndices[GlobalEntityEnum.I_OH_MACH_TRIM] = 115;
            _indicatorIndices[GlobalEntityEnum.I_OH_AUTO_SLAT] = 116;

            _indicatorIndices[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_L] = 127;
            _indicatorIndices[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_R] = 120;
            _indicatorIndices[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_L] = 126;
            _indicatorIndices[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_R] = 122;
            _indicatorIndices[GlobalEntityEnum.I_OH_FILTER_BYPASS1] = 125;
            _indicatorIndices[GlobalEntityEnum.I_OH_FILTER_BYPASS2] = 123;
            _indicatorIndices[GlobalEntityEnum.I_OH_CROSSFEED] = 124;
            _indicatorIndices[GlobalEntityEnum.I_OH_FUEL_PUMP_CL] = 336;
            _indicatorIndices[GlobalEntityEnum.I_OH_FUEL_PUMP_CR] = 337;
            _indicatorIndices[GlobalEntityEnum.I_OH_FUEL_PUMP_LA] = 333;
            _indicatorIndices[GlobalEntityEnum.I_OH_FUEL_PUMP_LF] = 332;
            _indicatorIndices[GlobalEntityEnum.I_OH_FUEL_PUMP_RF] = 331;
            _indicatorIndices[GlobalEntityEnum.I_OH_FUEL_PUMP_RA] = 330;
            _indicatorIndices[GlobalEntityEnum.I_OH_BATT_DISCHARGE] = 102;
            _indicatorIndices[GlobalEntityEnum.I_OH_TR_UNIT] = 101;
            _indicatorIndices[GlobalEntityEnum.I_OH_ELEC] = 100;
            _indicatorIndices[GlobalEntityEnum.I_OH_DRIVE1] = 112;
            _indicatorIndices[GlobalEntityEnum.I_OH_STDBY_POWER_OFF] = 111;
            _indicatorIndices[GlobalEntityEnum.I_OH_DRIVE2] = 110;
            _indicatorIndices[GlobalEntityEnum.I_OH_GROUND_POWER_AVAILABLE] = 113;

            _indicatorIndices[GlobalEntityEnum.I_OH_TRANS_OFF1] = 121;
            _indicatorIndices[GlobalEntityEnum.I_OH_TRANS_OFF2] = 137;
            _indicatorIndices[GlobalEntityEnum.I_OH_SOURCE_OFF1] = 133; 
            _indicatorIndices[GlobalEntityEnum.I_OH_SOURCE_OFF2] = 136;
            _indicatorIndices[GlobalEntityEnum.I_OH_GEN_BUS_OFF1] = 132;
            _indicatorIndices[GlobalEntityEnum.I_OH_GEN_BUS_OFF2] = 135;
            _indicatorIndices[GlobalEntityEnum.I_OH_APU_GEN_OFF] = 134;
            _indicatorIndices[GlobalEntityEnum.I_OH_APU_MAINT] = 334;
            _indicatorIndices[GlobalEntityEnum.I_OH_APU_LOW_OIL_PRESSURE] = 335;
            _indicatorIndices[GlobalEntityEnum.I_OH_APU_FAULT] = 131;
            _indicatorIndices[GlobalEntityEnum.I_OH_APU_OVERSPEED] = 130;
            _indicatorIndices[GlobalEntityEnum.I_OH_EQUIP_COOLING_SUPPLY] = 302;
            _indicatorIndices[GlobalEntityEnum.I_OH_EQUIP_COOLING_EXHAUST] = 303;
            _indicatorIndices[GlobalEntityEnum.I_OH_EMERG_EXIT_LIGHTS] = 301;
            _indicatorIndices[GlobalEntityEnum.I_OH_CALL] = 300;
            _indicatorIndices[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SL] = 216;
            _indicatorIndices[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FL] = 217;
            _indicatorIndices[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FR] = 214;
            _indicatorIndices[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SR] = 215;
            _indicatorIndices[GlobalEntityEnum.I_OH_WINDOW_HEAT_SL] = 213;
            _indicatorIndices[GlobalEntityEnum.I_OH_WINDOW_HEAT_FL] = 212;
            _indicatorIndices[GlobalEntityEnum.I_OH_WINDOW_HEAT_FR] = 211;
            _indicatorIndices[GlobalEntityEnum.I_OH_WINDOW_HEAT_SR] = 210;

            _indicatorIndices[GlobalEntityEnum.I_OH_CAPT_PITOT] = 220;
            _indicatorIndices[GlobalEntityEnum.I_OH_ELEV_PITOT1] = 221;
            _indicatorIndices[GlobalEntityEnum.I_OH_ALPHA_VANE1] = 222;
            _indicatorIndices[GlobalEntityEnum.I_OH_TEMP_PROBE] = 223;
            _indicatorIndices[GlobalEntityEnum.I_OH_CO_PITOT] = 230;
            _indicatorIndices[GlobalEntityEnum.I_OH_ELEV_PITOT2] = 231;
            _indicatorIndices[GlobalEntityEnum.I_OH_ALPHA_VANE2] = 232;
            _indicatorIndices[GlobalEntityEnum.I_OH_AUX_PITOT] = 233;
            _indicatorIndices[GlobalEntityEnum.I_OH_COWL_VALVE_L] = 236;
            _indicatorIndices[GlobalEntityEnum.I_OH_COWL_VALVE_R] = 237;
            _indicatorIndices[GlobalEntityEnum.I_OH_COWL_AI_L] = 235;
            _indicatorIndices[GlobalEntityEnum.I_OH_WAI_VALVE_L] = 227;
            _indicatorIndices[GlobalEntityEnum.I_OH_WAI_VALVE_R] = 225;
            _indicatorIndices[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_OVHT_1] = 234;
            _indicatorIndices[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_OVHT_2] = 224;
            _indicatorIndices[GlobalEntityEnum.I_OH_ENG_HYD_PUMP_L] = 307;
            _indicatorIndices[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_2] = 306;
            _indicatorIndices[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_1] = 305;
            _indicatorIndices[GlobalEntityEnum.I_OH_ENG_HYD_PUMP_R] = 304;
            _indicatorIndices[GlobalEntityEnum.I_OH_DOOR_FWD_ENTRY] = 317;
            _indicatorIndices[GlobalEntityEnum.I_OH_DOOR_FWD_SERVICE] = 316;
            _indicatorIndices[GlobalEntityEnum.I_OH_DOOR_LEFT_FWD_OVERWING] = 313;
            _indicatorIndices[GlobalEntityEnum.I_OH_DOOR_RIGHT_FWD_OVERWING] = 315;
            _indicatorIndices[GlobalEntityEnum.I_OH_DOOR_FWD_CARGO] = 321;
            _indicatorIndices[GlobalEntityEnum.I_OH_DOOR_EQUIP] = 312;
            _indicatorIndices[GlobalEntityEnum.I_OH_DOOR_LEFT_AFT_OVERWING] = 311;
            _indicatorIndices[GlobalEntityEnum.I_OH_DOOR_RIGHT_AFT_OVERWING] = 314;
            _indicatorIndices[GlobalEntityEnum.I_OH_DOOR_AFT_CARGO] = 320;
            _indicatorIndices[GlobalEntityEnum.I_OH_DOOR_AFT_ENTRY] = 310;
            _indicatorIndices[GlobalEntityEnum.I_OH_DOOR_AFT_SERVICE] = 322;
            _indicatorIndices[GlobalEntityEnum.I_OH_DUALBLEED] = 201;
            _indicatorIndices[GlobalEntityEnum.I_OH_RAMDOOR_L] = 202;
            _indicatorIndices[GlobalEntityEnum.I_OH_RAMDOOR_R] = 203;
            _indicatorIndices[GlobalEntityEnum.I_OH_PACK_L] = 200;
            _indicatorIndices[GlobalEntityEnum.I_OH_PACK_R] = 206;
            _indicatorIndices[GlobalEntityEnum.I_OH_WINGBODY_OVT_L] = 204;
            _indicatorIndices[GlobalEntityEnum.I_OH_WINGBODY_OVT_R] = 207;
            _indicatorIndices[GlobalEntityEnum.I_OH_BLEED_TRIP_L] = 205;
            _indicatorIndices[GlobalEntityEnum.I_OH_BLEED_TRIP_R] = 323;
            _indicatorIndices[GlobalEntityEnum.I_OH_PRES_AUTO_FAIL] = 324;
            _indicatorIndices[GlobalEntityEnum.I_OH_PRES_OFFSCHED] = 325;
            _indicatorIndices[GlobalEntityEnum.I_OH_PRES_ALTN] = 326;
            _indicatorIndices[GlobalEntityEnum.I_OH_PRES_MANUAL] = 327;

            // The root node gets one child from GetTreeNode, and CreateTreeNode later hands back
            // this root.
            _treeNode = new TreeNode("VRInsight overhead panel");
            _treeNode.Nodes.Add(GetTreeNode());
            // The handler is attached before the start-up commands, so it is in place for any
            // Changed event raised while they are sent.
            base.Changed += OnConnectionReset;
            //Send reset command
            base.MessageLength = 16;
            // Start-up commands go out in this order: CMDRST, then CMDCON, then SWX. Each goes
            // through the private SendText wrapper.
            SendText("CMDRST");
            SendText("CMDCON");
            SendText("SWX");
            // BaudRate is reassigned only after the three start-up commands have been sent.
            base.BaudRate = 10;
        }

        /// <summary>
        /// Forwards text unchanged to the base class. Because it is private and shares the base
        /// name, calls to SendText inside this class go through it.
        /// </summary>
        private void SendText(String text)
        {
            base.SendText(text);
        }

        /// <summary>
        /// Groups LED entries by port letter and sends one command per port. The command name is
        /// the given prefix plus the letter, and the payload holds a two-digit code for every slot
        /// from 0 up to the highest slot used on that port. Arrays with fewer than two entries send
        /// nothing.
        /// </summary>
        private void SendPayload(String command, Object[][] entries)
        {
            if (entries.Length < 2)
                return;
            
            // The outer key is the port letter, and the inner map holds slot index to LED code.
            // Adding the same slot twice for one port throws ArgumentException.
            var dictionary = new Dictionary<Char, Dictionary<Int32, Int32>>();
            for (int i = 0; i < entries.Length; i++)
            {
                // Entries are read by position: [0] port, [1] slot, [2] code. An entry with fewer
                // than three elements throws.
                char port = (Char)entries[i][0];
                if (!dictionary.ContainsKey(port))
                    dictionary.Add(port, new Dictionary<Int32, Int32>());
                dictionary[port].Add((int)entries[i][1], (int)entries[i][2]);
            }
            foreach (var keyValuePair in dictionary)
            {
                Char key = keyValuePair.Key;
                Dictionary<Int32, Int32> value = keyValuePair.Value;
                String text = String.Empty;
                // The highest slot sets the payload length. Slots are zero-based, so a port whose
                // top slot is 16 yields 17 pairs, or 34 characters.
                Int32 num = value.Keys.Max();
                for (int i = 0; i <= num; i++)
                {
                    Int32 value2;
                    if (value.TryGetValue(i, out value2))
                    {
                        // Codes are left-padded to two digits, so 5 becomes "05". A code of 100 or
                        // more is not truncated and adds three characters.
                        text += value2.ToString().PadLeft(2, '0');
                    }
                    else
                    {
                        // Slots with no entry are sent as "00". For entries {A,0,7} and {A,2,5},
                        // the payload is "070005".
                        text += "00";
                    }
                }

                // The command name is the prefix followed by the port letter. Dictionary
                // enumeration order decides the order in which ports are sent.
                String value3 = command + key;
                base.SendCommand(value3, text);
            }
            
        }

        /// <summary>
        /// The entity's numeric Id is cast to the enum and looked up. It returns the stored index,
        /// or null when the entity has no indicator.
        /// </summary>
        public int? GetIndicatorIndex(GlobalEntityId entityId)
        {
            int index;
            if (_indicatorIndices.TryGetValue((GlobalEntityEnum)entityId.Id, out index))
                return index;
            return null;
        }

        /// <summary>
        /// Only an ON state for an entity already present in the blink counters does anything: it
        /// resets that counter to 3. Any exception raised inside is swallowed.
        /// </summary>
        public void SetIndicatorState(GlobalEntityId entityId, IndicatorState state)
        {
            try
            {
                if (_indicatorBlinkCounters.ContainsKey((GlobalEntityEnum)entityId.Id) && state == IndicatorState.ON)
                {
                    _indicatorBlinkCounters[(GlobalEntityEnum)entityId.Id] = 3;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Empty body: busy flags are accepted and ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIndicatorBusy(GlobalEntityId entityId, bool busy)
        {
        }

        /// <summary>
        /// Sends one of four message forms, chosen by entity. The value is formatted with "000", so
        /// 2 becomes "002", and fractions are rounded by the format.
        /// </summary>
        public void SetAnalogValue(GlobalEntityId entityId, double value)
        {
            // These entities are sent through the alias table, with the position value plus a
            // trailing flag digit. That digit is "1" only for the VHF NAV switch and "0" for the
            // rest.
            if (entityId.Id == (ulong)GlobalEntityEnum.S_OH_VHF_NAV || entityId.Id == (ulong)GlobalEntityEnum.S_OH_DISPLAY_SOURCE || entityId.Id == (ulong)GlobalEntityEnum.S_OH_PROBE_HEAT_A || entityId.Id == (ulong)GlobalEntityEnum.S_OH_PROBE_HEAT_B || entityId.Id == (ulong)GlobalEntityEnum.S_OH_ALT_FLAP_CTRL || entityId.Id == (ulong)GlobalEntityEnum.S_OH_WINDOW_HEAT_TEST
                || entityId.Id == (ulong)GlobalEntityEnum.S_OH_FLT_CTRL_A || entityId.Id == (ulong)GlobalEntityEnum.S_OH_FLT_CTRL_B || entityId.Id == (ulong)GlobalEntityEnum.S_OH_APU || entityId.Id == (ulong)GlobalEntityEnum.S_OH_PRESS_MODE || entityId.Id == (ulong)GlobalEntityEnum.S_OH_PNEUMATIC_ISOLATION || entityId.Id == (ulong)GlobalEntityEnum.S_OH_IGNITION_SELECT)
            {
                // The alias is looked up by entityId.Name. For a name that maps to SWSS2861 and a
                // value of 2, the text sent is "SWSS28610020".
                base.SendText(_switchAliases[entityId.Name] + String.Format("{0:000}{1}", value, entityId.Id != (ulong)GlobalEntityEnum.S_OH_VHF_NAV ? "0" : "1"));
            }
            else if (entityId.Id == (ulong)GlobalEntityEnum.S_OH_ALT_FLAPS)
            {
                // Alternate flaps always use the first code of the pair, with the value in three
                // digits plus "0". A value of 1 gives SWSS2811 with payload "0010".
                base.SendCommand(_switchCodes[(GlobalEntityEnum)entityId.Id][0], String.Format("{0:000}0", value));
            }
            else if (!this._switchCodes.ContainsKey((GlobalEntityEnum)entityId.Id))
            {
                // Entities with no switch-code entry are sent as their Name followed by the
                // three-digit value.
                base.SendText(entityId.Name + String.Format("{0:000}", value));
            }
            else
            {
                // The value picks the code by array index after a cast to int, which truncates
                // toward zero, so 1.9 selects index 1. The payload is always "0001". For the
                // battery switch, value 1 sends SWSS2100.
                base.SendCommand(_switchCodes[(GlobalEntityEnum)entityId.Id][(int)value], String.Format("{0:0000}", 1));                
            }
        }
        /// <summary>
        /// Empty body: button presses are accepted and ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetButtonState(GlobalEntityId entityId, bool pressed, bool held)
        {
        }

        /// <summary>
        /// Returns the node built in the constructor, not a new one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TreeNode CreateTreeNode()
        {
            return this._treeNode;
        }

        /// <summary>
        /// Yields exactly one status line. IsActive always returns true here, so the line reads
        /// "Overhead   OK (r&lt;revision&gt;,v&lt;version&gt;)".
        /// </summary>
        public IEnumerable<string> GetNames()
        {
            yield return "Overhead   " + (!IsActive() ? "NOT CONNECTED" : "OK (r" + _firmwareRevision + ",v" + _firmwareVersion + ")");
            yield break;
        }

        /// <summary>
        /// Always reports the panel as active, whatever the state of the serial port.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsActive()
        {
            return true;
        }

        /// <summary>
        /// Empty bodies: indicator colours, power, hardware outputs, backlight, Refresh4 and
        /// Shutdown calls are accepted and have no effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIndicatorColors(Dictionary<IndicatorColor, int[]> colors)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPowered(bool powered)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetHardwareOutput(HardwareAddress address, bool on, bool flash)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBacklight(bool on)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Refresh4()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Shutdown()
        {
        }
        /// <summary>
        /// Empty body: stopping takes no action here.
        /// </summary>
        public void OnStop()
        {
        }
        /// <summary>
        /// Returns the same tag passed to the base constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public String GetTag()
        {
            return VrInsightOverheadSupport.tag;
        }
        /// <summary>
        /// Empty body: the numeric indicator overload has no effect, unlike the IndicatorState
        /// overload above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIndicatorState(GlobalEntityId entityId, double value)
        {
        }
    }
}
