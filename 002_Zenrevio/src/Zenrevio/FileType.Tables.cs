using BeldaLor;
using CyvoTor;
using ObdeTro;
using System;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace ZenreVio
{
    /// <summary>
    /// FileType's other half: its constructor and the board send, in no file. Its twin is the other
    /// version's IcsOverheadPanel (the Engravity ICS overhead on SerialConnection), whose tables it
    /// fills: the same lamp channels, switch lines, gauges, board lamp codes and board sizes.
    /// </summary>
    sealed partial class FileType
    {
        /// <summary>
        /// Opens the port at 38400 baud, 8N1, as the twin does. delay is the pause after each write
        /// (XmlFileDesigner.doAdvanced sets msecWriteDelay to the same setting on a live driver).
        /// Outputs are held back for five seconds after opening, as the twin's lastLEDCheck is.
        /// </summary>
        internal FileType(string port, int delay)
            : base(port, "ICS", 38400, StopBits.One)
        {
            msecWriteDelay = delay;
            clearToWrite = false;
            rootQuery = new TreeNode("Engravity ICS");

            #region ledDeviceInputIdent

            // The panel input number for each indicator entity is stored here. Most numbers rise by
            // one per entry, but some are skipped (5, 0x56, 0x93, 0x9b), so leave the gaps as they
            // are.
            previousCancel[GlobalEntityEnum.I_OH_EQUIP_COOLING_SUPPLY] = 1;
            previousCancel[GlobalEntityEnum.I_OH_EQUIP_COOLING_EXHAUST] = 2;
            previousCancel[GlobalEntityEnum.I_OH_EMERG_EXIT_LIGHTS] = 3;
            previousCancel[GlobalEntityEnum.I_OH_CALL] = 4;
            previousCancel[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP1] = 6;
            previousCancel[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT1] = 12;
            previousCancel[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT5] = 17;
            previousCancel[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT1] = 18;
            previousCancel[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT5] = 22;
            previousCancel[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT1] = 0x1a;
            previousCancel[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT5] = 30;
            previousCancel[GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP1] = 0x22;
            previousCancel[GlobalEntityEnum.I_OH_PSEU] = 38;
            previousCancel[GlobalEntityEnum.I_OH_YAW_DAMPER] = 39;
            previousCancel[GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_A] = 40;
            previousCancel[GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_B] = 0x29;
            previousCancel[GlobalEntityEnum.I_OH_HYD_STBY_LOW_QUANT] = 0x2a;
            previousCancel[GlobalEntityEnum.I_OH_HYD_STBY_LOW_PRESS] = 0x2b;
            previousCancel[GlobalEntityEnum.I_OH_FEEL_DIFF_PRESS] = 0x2d;
            previousCancel[GlobalEntityEnum.I_OH_SPEED_TRIM] = 0x2e;
            previousCancel[GlobalEntityEnum.I_OH_MACH_TRIM] = 0x2f;
            previousCancel[GlobalEntityEnum.I_OH_AUTO_SLAT] = 0x30;
            previousCancel[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_L] = 0x31;
            // The entities given a second number in messageSet are the same ones given a
            // messageInitialized code further down: ENG/SPAR valve L and R, CROSSFEED, WAI valve L and R, and
            // COWL valve L and R. If you add a light with two states, add it to both tables.
            messageSet[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_L] = 50;
            previousCancel[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_L] = 0x33;
            messageSet[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_L] = 0x34;
            previousCancel[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_R] = 0x35;
            messageSet[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_R] = 0x36;
            previousCancel[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_R] = 0x37;
            messageSet[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_R] = 0x38;
            previousCancel[GlobalEntityEnum.I_OH_FILTER_BYPASS1] = 0x39;
            previousCancel[GlobalEntityEnum.I_OH_FILTER_BYPASS2] = 0x3a;
            previousCancel[GlobalEntityEnum.I_OH_FUEL_PUMP_CL] = 0x3b;
            previousCancel[GlobalEntityEnum.I_OH_FUEL_PUMP_CR] = 60;
            previousCancel[GlobalEntityEnum.I_OH_FUEL_PUMP_LA] = 0x3d;
            previousCancel[GlobalEntityEnum.I_OH_FUEL_PUMP_LF] = 0x3e;
            previousCancel[GlobalEntityEnum.I_OH_FUEL_PUMP_RF] = 0x3f;
            previousCancel[GlobalEntityEnum.I_OH_FUEL_PUMP_RA] = 0x40;
            previousCancel[GlobalEntityEnum.I_OH_CROSSFEED] = 0x41;
            messageSet[GlobalEntityEnum.I_OH_CROSSFEED] = 0x42;
            previousCancel[GlobalEntityEnum.I_OH_IRS_ALIGN_L] = 0x43;
            previousCancel[GlobalEntityEnum.I_OH_IRS_ONDC_L] = 0x44;
            previousCancel[GlobalEntityEnum.I_OH_IRS_FAULT_L] = 0x45;
            previousCancel[GlobalEntityEnum.I_OH_IRS_DCFAIL_L] = 70;
            previousCancel[GlobalEntityEnum.I_OH_IRS_ALIGN_R] = 0x47;
            previousCancel[GlobalEntityEnum.I_OH_IRS_ONDC_R] = 0x48;
            previousCancel[GlobalEntityEnum.I_OH_IRS_FAULT_R] = 0x49;
            previousCancel[GlobalEntityEnum.I_OH_IRS_DCFAIL_R] = 0x4a;
            previousCancel[GlobalEntityEnum.I_OH_ELEC] = 0x4b;
            previousCancel[GlobalEntityEnum.I_OH_TR_UNIT] = 0x4c;
            previousCancel[GlobalEntityEnum.I_OH_BATT_DISCHARGE] = 0x4d;
            previousCancel[GlobalEntityEnum.I_OH_GPS] = 0x4e;
            previousCancel[GlobalEntityEnum.I_OH_DRIVE1] = 0x4f;
            previousCancel[GlobalEntityEnum.I_OH_DRIVE2] = 80;
            previousCancel[GlobalEntityEnum.I_OH_STDBY_POWER_OFF] = 0x51;
            previousCancel[GlobalEntityEnum.I_OH_GROUND_POWER_AVAILABLE] = 0x52;
            previousCancel[GlobalEntityEnum.I_OH_APU_MAINT] = 0x53;
            previousCancel[GlobalEntityEnum.I_OH_APU_LOW_OIL_PRESSURE] = 0x54;
            previousCancel[GlobalEntityEnum.I_OH_APU_FAULT] = 0x55;
            previousCancel[GlobalEntityEnum.I_OH_TRANS_OFF1] = 0x57;
            previousCancel[GlobalEntityEnum.I_OH_SOURCE_OFF1] = 0x58;
            previousCancel[GlobalEntityEnum.I_OH_GEN_BUS_OFF1] = 0x59;
            previousCancel[GlobalEntityEnum.I_OH_TRANS_OFF2] = 90;
            previousCancel[GlobalEntityEnum.I_OH_SOURCE_OFF2] = 0x5b;
            previousCancel[GlobalEntityEnum.I_OH_GEN_BUS_OFF2] = 0x5c;
            previousCancel[GlobalEntityEnum.I_OH_APU_GEN_OFF] = 0x5d;
            previousCancel[GlobalEntityEnum.I_OH_REVERSER2] = 0x5e;
            previousCancel[GlobalEntityEnum.I_OH_REVERSER1] = 0x5f;
            previousCancel[GlobalEntityEnum.I_OH_ENGINE_CONTROL1] = 0x60;
            previousCancel[GlobalEntityEnum.I_OH_EEC_ALTN1] = 0x61;
            previousCancel[GlobalEntityEnum.I_OH_EEC_ALTN2] = 0x62;
            previousCancel[GlobalEntityEnum.I_OH_ENGINE_CONTROL2] = 0x63;
            previousCancel[GlobalEntityEnum.I_OH_GEAR_LEFT_DOWN] = 100;
            previousCancel[GlobalEntityEnum.I_OH_GEAR_RIGHT_DOWN] = 0x65;
            previousCancel[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SL] = 0x66;
            previousCancel[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FL] = 0x67;
            previousCancel[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FR] = 0x68;
            previousCancel[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SR] = 0x69;
            previousCancel[GlobalEntityEnum.I_OH_WINDOW_HEAT_SL] = 0x6a;
            previousCancel[GlobalEntityEnum.I_OH_WINDOW_HEAT_FL] = 0x6b;
            previousCancel[GlobalEntityEnum.I_OH_WINDOW_HEAT_FR] = 0x6c;
            previousCancel[GlobalEntityEnum.I_OH_WINDOW_HEAT_SR] = 0x6d;
            previousCancel[GlobalEntityEnum.I_OH_CAPT_PITOT] = 0x6e;
            previousCancel[GlobalEntityEnum.I_OH_ELEV_PITOT1] = 0x6f;
            previousCancel[GlobalEntityEnum.I_OH_ALPHA_VANE1] = 0x70;
            previousCancel[GlobalEntityEnum.I_OH_TEMP_PROBE] = 0x71;
            previousCancel[GlobalEntityEnum.I_OH_CO_PITOT] = 0x72;
            previousCancel[GlobalEntityEnum.I_OH_ELEV_PITOT2] = 0x73;
            previousCancel[GlobalEntityEnum.I_OH_ALPHA_VANE2] = 0x74;
            previousCancel[GlobalEntityEnum.I_OH_AUX_PITOT] = 0x75;
            previousCancel[GlobalEntityEnum.I_OH_WAI_VALVE_L] = 0x76;
            messageSet[GlobalEntityEnum.I_OH_WAI_VALVE_L] = 0x77;
            previousCancel[GlobalEntityEnum.I_OH_WAI_VALVE_R] = 120;
            messageSet[GlobalEntityEnum.I_OH_WAI_VALVE_R] = 0x79;
            previousCancel[GlobalEntityEnum.I_OH_COWL_VALVE_L] = 0x7a;
            messageSet[GlobalEntityEnum.I_OH_COWL_VALVE_L] = 0x7b;
            previousCancel[GlobalEntityEnum.I_OH_COWL_VALVE_R] = 0x7c;
            messageSet[GlobalEntityEnum.I_OH_COWL_VALVE_R] = 0x7d;
            previousCancel[GlobalEntityEnum.I_OH_GEAR_NOSE_DOWN] = 0x7e;
            previousCancel[GlobalEntityEnum.I_OH_PASS_OXY_ON] = 0x7f;
            previousCancel[GlobalEntityEnum.I_OH_COWL_AI_L] = 0x80;
            previousCancel[GlobalEntityEnum.I_OH_COWL_AI_R] = 0x81;
            previousCancel[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_OVHT_2] = 130;
            previousCancel[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_OVHT_1] = 0x83;
            previousCancel[GlobalEntityEnum.I_OH_ENG_HYD_PUMP_L] = 0x84;
            previousCancel[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_2] = 0x85;
            previousCancel[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_1] = 0x86;
            previousCancel[GlobalEntityEnum.I_OH_ENG_HYD_PUMP_R] = 0x87;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_EQUIP] = 0x88;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_AFT_ENTRY] = 0x89;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_AFT_SERVICE] = 0x8a;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_FWD_ENTRY] = 0x8b;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_LEFT_FWD_OVERWING] = 140;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_LEFT_AFT_OVERWING] = 0x8d;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_FWD_SERVICE] = 0x8e;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_RIGHT_FWD_OVERWING] = 0x8f;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_RIGHT_AFT_OVERWING] = 0x90;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_FWD_CARGO] = 0x91;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_AFT_CARGO] = 0x92;
            previousCancel[GlobalEntityEnum.I_OH_FLIGHT_REC] = 0x94;
            previousCancel[GlobalEntityEnum.I_OH_ZONE_TEMP_CONT] = 0x95;
            previousCancel[GlobalEntityEnum.I_OH_ZONE_TEMP_FWD] = 150;
            previousCancel[GlobalEntityEnum.I_OH_ZONE_TEMP_AFT] = 0x97;
            previousCancel[GlobalEntityEnum.I_OH_RAMDOOR_L] = 0x98;
            previousCancel[GlobalEntityEnum.I_OH_RAMDOOR_R] = 0x99;
            previousCancel[GlobalEntityEnum.I_OH_DUALBLEED] = 0x9a;
            previousCancel[GlobalEntityEnum.I_OH_WINGBODY_OVT_R] = 0x9c;
            previousCancel[GlobalEntityEnum.I_OH_WINGBODY_OVT_L] = 0x9d;
            previousCancel[GlobalEntityEnum.I_OH_BLEED_TRIP_L] = 0x9e;
            previousCancel[GlobalEntityEnum.I_OH_PACK_R] = 0x9f;
            previousCancel[GlobalEntityEnum.I_OH_PACK_L] = 160;
            previousCancel[GlobalEntityEnum.I_OH_PRES_MANUAL] = 0xa1;
            previousCancel[GlobalEntityEnum.I_OH_PRES_OFFSCHED] = 0xa2;
            previousCancel[GlobalEntityEnum.I_OH_BLEED_TRIP_R] = 0xa3;
            previousCancel[GlobalEntityEnum.I_OH_PRES_ALTN] = 0xa4;
            previousCancel[GlobalEntityEnum.I_OH_PRES_AUTO_FAIL] = 0xa5;
            // EEC1 is given 0xb2 and EEC2 is given 0xb1, which is the reverse of their names. Do not
            // sort them.
            previousCancel[GlobalEntityEnum.I_OH_EEC1] = 0xb2;
            previousCancel[GlobalEntityEnum.I_OH_EEC2] = 0xb1;
            previousCancel[GlobalEntityEnum.I_OH_LAV_SMOKE] = 0xb3;
            previousCancel[GlobalEntityEnum.I_OH_ELT] = 180;

            #endregion

            #region Computer/Panel infos
            // The listed order of addresses is kept as written and does not follow the numeric suffix.
            // For example, SEATBELT lists _1 before _0 and _2, and STANDBY_POWER lists _2, _1, _0.
            nameAvailable[GlobalEntityEnum.S_OH_SEATBELT] = new[] { "OHI01_1", "OHI01_0", "OHI01_2" };
            nameAvailable[GlobalEntityEnum.S_OH_NO_SMOKING] = new[] { "OHI02_1", "OHI02_0", "OHI02_2" };
            nameAvailable[GlobalEntityEnum.S_OH_DISPLAY_SOURCE] = new[] { "OHC02_1", "OHC02_0", "OHC02_2" };
            nameAvailable[GlobalEntityEnum.S_OH_EMERG_EXIT_LIGHTS] = new[] { "OHI03_1", "OHI03_0", "OHI03_2" };
            // Selector switches list one address per position, so the array length equals the number
            // of positions. For example, IRS_DISP_SEL has 5 positions and ELEC_DC has 8.
            nameAvailable[GlobalEntityEnum.S_OH_IRS_DISP_SEL] = new[] { "OHC03_1", "OHC03_0", "OHC03_2", "OHC03_3", "OHC03_4" };
            nameAvailable[GlobalEntityEnum.S_OH_IRS_SYS_DISP] = new[] { "OHC04_0", "OHC04_1" };
            nameAvailable[GlobalEntityEnum.S_OH_IRS_SEL_L] = new[] { "OHC05_2", "OHC05_0", "OHC05_1", "OHC05_3" };
            nameAvailable[GlobalEntityEnum.S_OH_IRS_SEL_R] = new[] { "OHC06_2", "OHC06_0", "OHC06_1", "OHC06_3" };
            nameAvailable[GlobalEntityEnum.S_OH_EQUIP_COOLING_SUPPLY] = new[] { "OHI06_1", "OHI06_0" };
            nameAvailable[GlobalEntityEnum.S_OH_EQUIP_COOLING_EXHAUST] = new[] { "OHI07_1", "OHI07_0" };
            nameAvailable[GlobalEntityEnum.S_OH_ELEC_DC] = new[] { "OHC07_0", "OHC07_1", "OHC07_2", "OHC07_3", "OHC07_4", "OHC07_5", "OHC07_6", "OHC07_7" };
            nameAvailable[GlobalEntityEnum.S_OH_ELEC_AC] = new[] { "OHC08_0", "OHC08_1", "OHC08_2", "OHC08_3", "OHC08_4", "OHC08_5", "OHC08_6" };
            nameAvailable[GlobalEntityEnum.S_OH_FLT_CTRL_B] = new[] { "OHI08_0", "OHI08_1", "OHI08_2" };
            nameAvailable[GlobalEntityEnum.S_OH_FLT_CTRL_A] = new[] { "OHI09_0", "OHI09_1", "OHI09_2" };
            nameAvailable[GlobalEntityEnum.S_OH_ALT_FLAPS] = new[] { "OHI10_0", "OHI10_1" };
            nameAvailable[GlobalEntityEnum.S_OH_AIR_TEMP_SELECTOR] = new[] { "OHC10_0", "OHC10_1", "OHC10_2", "OHC10_3", "OHC10_4", "OHC10_5", "OHC10_6" };
            nameAvailable[GlobalEntityEnum.S_OH_ALT_FLAP_CTRL] = new[] { "OHI11_1", "OHI11_0", "OHI11_2" };
            nameAvailable[GlobalEntityEnum.S_OH_PRESS_MODE] = new[] { "OHC11_0", "OHC11_1", "OHC11_2" };
            nameAvailable[GlobalEntityEnum.S_OH_YAW_DAMPER] = new[] { "OHI12_1", "OHI12_0" };
            nameAvailable[GlobalEntityEnum.S_OH_SPOILER_B] = new[] { "OHI13_1", "OHI13_0" };
            nameAvailable[GlobalEntityEnum.S_OH_ENG_START_L] = new[] { "OHC12_1", "OHC12_0", "OHC12_2", "OHC12_3" };
            nameAvailable[GlobalEntityEnum.S_OH_ENG_START_R] = new[] { "OHC13_1", "OHC13_0", "OHC13_2", "OHC13_3" };
            nameAvailable[GlobalEntityEnum.S_OH_SPOILER_A] = new[] { "OHI14_1", "OHI14_0" };
            nameAvailable[GlobalEntityEnum.S_OH_IRS_SEL] = new[] { "OHI15_1", "OHI15_0", "OHI15_2" };
            nameAvailable[GlobalEntityEnum.S_OH_DISP_PAN] = new[] { "OHI17_1", "OHI17_0", "OHI17_2" };
            nameAvailable[GlobalEntityEnum.S_OH_FMC] = new[] { "OHI18_0", "OHI18_1", "OHI18_2" };
            nameAvailable[GlobalEntityEnum.S_OH_VHF_NAV] = new[] { "OHI16_1", "OHI16_0", "OHI16_2" };
            nameAvailable[GlobalEntityEnum.S_OH_CROSSFEED] = new[] { "OHI19_0", "OHI19_1" };
            nameAvailable[GlobalEntityEnum.S_OH_FUEL_PUMP_RA] = new[] { "OHI20_0", "OHI20_1" };
            nameAvailable[GlobalEntityEnum.S_OH_FUEL_PUMP_RF] = new[] { "OHI21_0", "OHI21_1" };
            nameAvailable[GlobalEntityEnum.S_OH_FUEL_PUMP_LF] = new[] { "OHI22_0", "OHI22_1" };
            nameAvailable[GlobalEntityEnum.S_OH_FUEL_PUMP_LA] = new[] { "OHI23_0", "OHI23_1" };
            nameAvailable[GlobalEntityEnum.S_OH_FUEL_PUMP_CR] = new[] { "OHI24_0", "OHI24_1" };
            nameAvailable[GlobalEntityEnum.S_OH_FUEL_PUMP_CL] = new[] { "OHI25_0", "OHI25_1" };
            nameAvailable[GlobalEntityEnum.S_OH_STANDBY_POWER] = new[] { "OHI30_2", "OHI30_1", "OHI30_0" };
            nameAvailable[GlobalEntityEnum.S_OH_SOURCE_GEN2] = new[] { "OHI31_1", "OHI31_0", "OHI31_2" };
            nameAvailable[GlobalEntityEnum.S_OH_SOURCE_GEN1] = new[] { "OHI32_1", "OHI32_0", "OHI32_2" };
            nameAvailable[GlobalEntityEnum.S_OH_SOURCE_APU2] = new[] { "OHI33_1", "OHI33_0", "OHI33_2" };
            nameAvailable[GlobalEntityEnum.S_OH_SOURCE_APU1] = new[] { "OHI34_1", "OHI34_0", "OHI34_2" };
            nameAvailable[GlobalEntityEnum.S_OH_BATTERY] = new[] { "OHI35_0", "OHI35_1" };
            nameAvailable[GlobalEntityEnum.S_OH_GALLEY] = new[] { "OHI36_0", "OHI36_1" };
            nameAvailable[GlobalEntityEnum.S_OH_DISCONNECT2] = new[] { "OHI38_1", "OHI38_0" };
            nameAvailable[GlobalEntityEnum.S_OH_DISCONNECT1] = new[] { "OHI39_1", "OHI39_0" };
            nameAvailable[GlobalEntityEnum.S_OH_BUS_TRANSFER] = new[] { "OHI40_0", "OHI40_1" };
            nameAvailable[GlobalEntityEnum.S_OH_GROUND_POWER] = new[] { "OHI41_0", "OHI41_1", "OHI41_2" };
            nameAvailable[GlobalEntityEnum.S_OH_PROBE_HEAT_B] = new[] { "OHI42_0", "OHI42_1" };
            nameAvailable[GlobalEntityEnum.S_OH_PROBE_HEAT_A] = new[] { "OHI43_0", "OHI43_1" };
            nameAvailable[GlobalEntityEnum.S_OH_WINDOW_HEAT_TEST] = new[] { "OHI44_0", "OHI44_1", "OHI44_2" };
            nameAvailable[GlobalEntityEnum.S_OH_PASS_OXY] = new[] { "OHI45_0", "OHI45_1" };
            nameAvailable[GlobalEntityEnum.S_OH_WINDOW_HEAT_FR] = new[] { "OHI46_0", "OHI46_1" };
            nameAvailable[GlobalEntityEnum.S_OH_WINDOW_HEAT_SR] = new[] { "OHI47_0", "OHI47_1" };
            nameAvailable[GlobalEntityEnum.S_OH_WINDOW_HEAT_FL] = new[] { "OHI48_0", "OHI48_1" };
            nameAvailable[GlobalEntityEnum.S_OH_WAI] = new[] { "OHI49_0", "OHI49_1" };
            nameAvailable[GlobalEntityEnum.S_OH_WINDOW_HEAT_SL] = new[] { "OHI50_0", "OHI50_1" };
            nameAvailable[GlobalEntityEnum.S_OH_ENGINE_AI2] = new[] { "OHI51_0", "OHI51_1" };
            nameAvailable[GlobalEntityEnum.S_OH_ENGINE_AI1] = new[] { "OHI52_0", "OHI52_1" };
            nameAvailable[GlobalEntityEnum.S_OH_ENG_HYD_PUMP_L] = new[] { "OHI53_0", "OHI53_1" };
            nameAvailable[GlobalEntityEnum.S_OH_ELEC_HYD_PUMP_1] = new[] { "OHI55_0", "OHI55_1" };
            nameAvailable[GlobalEntityEnum.S_OH_ELEC_HYD_PUMP_2] = new[] { "OHI54_0", "OHI54_1" };
            nameAvailable[GlobalEntityEnum.S_OH_ENG_HYD_PUMP_R] = new[] { "OHI56_0", "OHI56_1" };
            nameAvailable[GlobalEntityEnum.S_OH_RECIRC_R] = new[] { "OHI57_0", "OHI57_1" };
            nameAvailable[GlobalEntityEnum.S_OH_RECIRC_L] = new[] { "OHI58_0", "OHI58_1" };
            nameAvailable[GlobalEntityEnum.S_OH_FLIGHT_REC] = new[] { "OHI59_1", "OHI59_0" };
            nameAvailable[GlobalEntityEnum.S_OH_TRIMAIR] = new[] { "OHI60_0", "OHI60_1" };
            nameAvailable[GlobalEntityEnum.S_OH_BLEED_L] = new[] { "OHI61_0", "OHI61_1" };
            nameAvailable[GlobalEntityEnum.S_OH_BLEED_R] = new[] { "OHI62_0", "OHI62_1" };
            nameAvailable[GlobalEntityEnum.S_OH_BLEED_APU] = new[] { "OHI63_0", "OHI63_1" };
            nameAvailable[GlobalEntityEnum.S_OH_OUTFLOW_VALVE] = new[] { "OHI64_1", "OHI64_2", "OHI64_0" };
            nameAvailable[GlobalEntityEnum.S_OH_PACK_L] = new[] { "OHI65_2", "OHI65_0", "OHI65_1" };
            nameAvailable[GlobalEntityEnum.S_OH_PACK_R] = new[] { "OHI66_2", "OHI66_0", "OHI66_1" };
            nameAvailable[GlobalEntityEnum.S_OH_PNEUMATIC_ISOLATION] = new[] { "OHI67_0", "OHI67_1", "OHI67_2" };
            nameAvailable[GlobalEntityEnum.S_OH_LIGHT_RETRACT_L_3POS] = new[] { "OHI68_1", "OHI68_0", "OHI68_2" };
            nameAvailable[GlobalEntityEnum.S_OH_LIGHT_RETRACT_R_3POS] = new[] { "OHI69_1", "OHI69_0", "OHI69_2" };
            nameAvailable[GlobalEntityEnum.S_OH_LIGHT_MAIN_FIXED1] = new[] { "OHI70_1", "OHI70_0" };
            nameAvailable[GlobalEntityEnum.S_OH_LIGHT_MAIN_FIXED2] = new[] { "OHI71_1", "OHI71_0" };
            nameAvailable[GlobalEntityEnum.S_OH_LIGHT_RWY1] = new[] { "OHI72_1", "OHI72_0" };
            nameAvailable[GlobalEntityEnum.S_OH_LIGHT_RWY2] = new[] { "OHI73_1", "OHI73_0" };
            nameAvailable[GlobalEntityEnum.S_OH_APU] = new[] { "OHI74_2", "OHI74_0", "OHI74_1" };
            nameAvailable[GlobalEntityEnum.S_OH_IGNITION_SELECT] = new[] { "OHI75_0", "OHI75_2", "OHI75_1" };
            nameAvailable[GlobalEntityEnum.S_OH_LIGHT_TAXI] = new[] { "OHI76_1", "OHI76_0" };
            nameAvailable[GlobalEntityEnum.S_OH_LIGHT_LOGO] = new[] { "OHI78_1", "OHI78_0" };
            nameAvailable[GlobalEntityEnum.S_OH_LIGHT_ANTI_COLLISION] = new[] { "OHI79_1", "OHI79_0" };
            nameAvailable[GlobalEntityEnum.S_OH_LIGHT_WING] = new[] { "OHI80_1", "OHI80_0" };
            nameAvailable[GlobalEntityEnum.S_OH_LIGHT_POSITION] = new[] { "OHI83_1", "OHI83_0" };
            nameAvailable[GlobalEntityEnum.S_OH_LIGHT_WHEEL_WELL] = new[] { "OHI81_1", "OHI81_0" };
            // Strobe lists only _0 and _2, with no _1 address.
            nameAvailable[GlobalEntityEnum.S_OH_LIGHT_STROBE] = new[] { "OHI77_0", "OHI77_2" };
            nameAvailable[GlobalEntityEnum.S_OH_ELT] = new[] { "OHI86_1", "OHI86_0" };
            nameAvailable[GlobalEntityEnum.S_OH_LIGHT_DOME] = new[] { "OHI04_2", "OHI04_0", "OHI04_1" };
            nameAvailable[GlobalEntityEnum.S_OH_WIPER_L] = new[] { "OHC09_0", "OHC09_1", "OHC09_2", "OHC09_3" };
            nameAvailable[GlobalEntityEnum.S_OH_WIPER_R] = new[] { "OHC01_0", "OHC01_1", "OHC01_2", "OHC01_3" };
            // OHK entries are single-key inputs, and each key entity here pairs two key addresses.
            nameAvailable[GlobalEntityEnum.S_OH_LEDEVICES_TEST] = new[] { "OHK60", "OHK03" };
            nameAvailable[GlobalEntityEnum.S_OH_TAT_TEST] = new[] { "OHK56", "OHK17" };
            nameAvailable[GlobalEntityEnum.S_OH_BLEED_OVT_TEST] = new[] { "OHK54", "OHK27" };
            nameAvailable[GlobalEntityEnum.S_OH_MACH_WARNING_TEST_1] = new[] { "OHK53", "OHK26" };
            nameAvailable[GlobalEntityEnum.S_OH_MACH_WARNING_TEST_2] = new[] { "OHK50", "OHK23" };
            nameAvailable[GlobalEntityEnum.S_OH_STALL_TEST_1] = new[] { "OHK52", "OHK25" };
            nameAvailable[GlobalEntityEnum.S_OH_STALL_TEST_2] = new[] { "OHK51", "OHK24" };
            nameAvailable[GlobalEntityEnum.S_OH_GROUND_CALL] = new[] { "OHK63", "OHK01" };
            nameAvailable[GlobalEntityEnum.S_OH_ATTEND] = new[] { "OHK62", "OHK02" };
            // Every address in nameAvailable is registered with its entity through UncheckImage. A
            // switch added to nameAvailable after this loop would not be registered.
            foreach (var sin in nameAvailable.Keys)
            {
                foreach (var addr in nameAvailable[sin])
                {
                    UncheckImage(addr, sin);
                }
            }
            // These keys are not in nameAvailable, so each one is registered directly with a single address.
            UncheckImage("OHK04", GlobalEntityEnum.S_OH_IRS_KEY_1);
            UncheckImage("OHK05", GlobalEntityEnum.S_OH_IRS_KEY_4);
            UncheckImage("OHK06", GlobalEntityEnum.S_OH_IRS_KEY_7);
            UncheckImage("OHK07", GlobalEntityEnum.S_OH_IRS_KEY_ENT);
            UncheckImage("OHK08", GlobalEntityEnum.S_OH_IRS_KEY_2);
            UncheckImage("OHK09", GlobalEntityEnum.S_OH_IRS_KEY_5);
            UncheckImage("OHK10", GlobalEntityEnum.S_OH_IRS_KEY_8);
            UncheckImage("OHK11", GlobalEntityEnum.S_OH_IRS_KEY_0);
            UncheckImage("OHK12", GlobalEntityEnum.S_OH_IRS_KEY_3);
            UncheckImage("OHK13", GlobalEntityEnum.S_OH_IRS_KEY_6);
            UncheckImage("OHK14", GlobalEntityEnum.S_OH_IRS_KEY_9);
            UncheckImage("OHK15", GlobalEntityEnum.S_OH_IRS_KEY_CLR);
            UncheckImage("OHK16", GlobalEntityEnum.S_OH_ELEC_MAINT);
            UncheckImage("OHK20", GlobalEntityEnum.S_OH_VOICE_RECORDER_TEST);
            UncheckImage("OHK22", GlobalEntityEnum.S_OH_ALT_HORN_CUTOUT);
            UncheckImage("OHK28", GlobalEntityEnum.S_OH_TRIP_RESET);
            UncheckImage("OHK18", GlobalEntityEnum.S_OH_EEC1);
            UncheckImage("OHK19", GlobalEntityEnum.S_OH_EEC2);
            #endregion
            #region Gauges
            // Each gauge entry is an object array of two items: the panel gauge address string, then
            // its SimpleCalibrator. Code that reads these entries depends on that order and on those
            // types, so keep both.
            addressLength[GlobalEntityEnum.G_OH_OUTFLOW_VALVE] = new object[] { "OHGAUGE01", new SimpleCalibrator(new[] { 0, 0, 100, 300 }) };
            addressLength[GlobalEntityEnum.G_OH_DUCT_PRESS_R] = new object[] { "OHGAUGE02", new SimpleCalibrator(new[] { 0, 0, 80, 800 }) };
            addressLength[GlobalEntityEnum.G_OH_DUCT_PRESS_L] = new object[] { "OHGAUGE03", new SimpleCalibrator(new[] { 0, 0, 80, 800 }) };
            addressLength[GlobalEntityEnum.G_OH_TEMPERATURE] = new object[] { "OHGAUGE04", new SimpleCalibrator(new[] { 0, 0, 80, 763 }) };
            // This is the only table here whose first values go below zero. Its points run from -4000
            // to 4000 with uneven steps, so the 500 steps near zero are finer than the 1000 steps
            // further out.
            addressLength[GlobalEntityEnum.G_OH_CABIN_VSI] = new object[] { "OHGAUGE05", new SimpleCalibrator(new[] { -4000, 0, -3000, 100, -2000, 200, -1000, 300, -500, 400, 0, 500, 500, 600, 1000, 700, 2000, 800, 3000, 900, 4000, 999 }) };
            // This table has ten uneven points between 0 and 50, rather than the two end points the
            // linear gauges use.
            addressLength[GlobalEntityEnum.G_OH_CABIN_ALT] = new object[] { "OHGAUGE06", new SimpleCalibrator(new[] { 0, 0, 5, 189, 10, 342, 15, 477, 20, 597, 25, 699, 30, 777, 35, 855, 40, 918, 50, 999 }) };
            addressLength[GlobalEntityEnum.G_OH_PRESS_DIFF] = new object[] { "OHGAUGE07", new SimpleCalibrator(new[] { 0, 0, 10, 970 }) };
            addressLength[GlobalEntityEnum.G_OH_CREW_OXYGEN] = new object[] { "OHGAUGE08", new SimpleCalibrator(new[] { 0, 0, 20, 740 }) };
            addressLength[GlobalEntityEnum.G_OH_EGT] = new object[] { "OHGAUGE09", new SimpleCalibrator(new[] { 0, 0, 1100, 740 }) };
            // Both ends are given, -56 and 56, so the span is 112 across 0 to 770.
            addressLength[GlobalEntityEnum.G_OH_FUEL_TEMP] = new object[] { "OHGAUGE10", new SimpleCalibrator(new[] { -56, 0, 56, 770 }) };
            #endregion

            #region sinLED

            // In most groups the high byte is shared and the low byte holds one bit (0x01 to 0x80), so
            // an entity is placed by its group and bit. Each code below follows the single-bit pattern,
            // so no two entities in a group share a bit.
            timerCount[GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP1] = 0x1101;
            timerCount[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT5] = 0x1102;
            timerCount[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT1] = 0x1104;
            timerCount[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT5] = 0x1108;
            timerCount[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT1] = 0x1180;
            timerCount[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP1] = 0x1110;
            timerCount[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT1] = 0x1120;
            timerCount[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT5] = 0x1140;
            timerCount[GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_B] = 0x1201;
            timerCount[GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_A] = 0x1202;
            timerCount[GlobalEntityEnum.I_OH_HYD_STBY_LOW_QUANT] = 0x1204;
            timerCount[GlobalEntityEnum.I_OH_HYD_STBY_LOW_PRESS] = 0x1208;
            timerCount[GlobalEntityEnum.I_OH_STDBY_RUD_ON] = 0x1210;
            timerCount[GlobalEntityEnum.I_OH_ELT] = 0x1220;
            timerCount[GlobalEntityEnum.I_OH_PSEU] = 0x1240;
            timerCount[GlobalEntityEnum.I_OH_YAW_DAMPER] = 0x1280;

            timerCount[GlobalEntityEnum.I_OH_FEEL_DIFF_PRESS] = 0x1310;
            timerCount[GlobalEntityEnum.I_OH_SPEED_TRIM] = 0x1320;
            timerCount[GlobalEntityEnum.I_OH_MACH_TRIM] = 0x1340;
            timerCount[GlobalEntityEnum.I_OH_AUTO_SLAT] = 0x1380;

            timerCount[GlobalEntityEnum.I_OH_CROSSFEED] = 0x1408;
            timerCount[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_R] = 0x1410;
            timerCount[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_R] = 0x1420;
            timerCount[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_L] = 0x1440;
            timerCount[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_L] = 0x1480;

            // These messageInitialized codes belong to the same five entities that also have timerCount codes in
            // the 0x14xx group. Each pair shares the low byte, so 0x1408 pairs with 0x1508.
            messageInitialized[GlobalEntityEnum.I_OH_CROSSFEED] = 0x1508;
            messageInitialized[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_R] = 0x1510;
            messageInitialized[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_R] = 0x1520;
            messageInitialized[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_L] = 0x1540;
            messageInitialized[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_L] = 0x1580;

            timerCount[GlobalEntityEnum.I_OH_FUEL_PUMP_RA] = 0x1601;
            timerCount[GlobalEntityEnum.I_OH_FUEL_PUMP_RF] = 0x1602;
            timerCount[GlobalEntityEnum.I_OH_FUEL_PUMP_LF] = 0x1604;
            timerCount[GlobalEntityEnum.I_OH_FUEL_PUMP_LA] = 0x1608;
            timerCount[GlobalEntityEnum.I_OH_FUEL_PUMP_CR] = 0x1610;
            timerCount[GlobalEntityEnum.I_OH_FUEL_PUMP_CL] = 0x1620;
            timerCount[GlobalEntityEnum.I_OH_FILTER_BYPASS2] = 0x1640;
            timerCount[GlobalEntityEnum.I_OH_FILTER_BYPASS1] = 0x1680;

            timerCount[GlobalEntityEnum.I_OH_IRS_ONDC_L] = 0x2101;
            timerCount[GlobalEntityEnum.I_OH_IRS_DCFAIL_L] = 0x2102;
            timerCount[GlobalEntityEnum.I_OH_IRS_ALIGN_L] = 0x2104;
            timerCount[GlobalEntityEnum.I_OH_IRS_FAULT_L] = 0x2108;
            timerCount[GlobalEntityEnum.I_OH_IRS_ONDC_R] = 0x2110;
            timerCount[GlobalEntityEnum.I_OH_IRS_DCFAIL_R] = 0x2120;
            timerCount[GlobalEntityEnum.I_OH_IRS_ALIGN_R] = 0x2140;
            timerCount[GlobalEntityEnum.I_OH_IRS_FAULT_R] = 0x2180;
            timerCount[GlobalEntityEnum.I_OH_DRIVE2] = 0x2202;
            timerCount[GlobalEntityEnum.I_OH_STDBY_POWER_OFF] = 0x2204;
            timerCount[GlobalEntityEnum.I_OH_DRIVE1] = 0x2208;
            timerCount[GlobalEntityEnum.I_OH_BATT_DISCHARGE] = 0x2210;
            timerCount[GlobalEntityEnum.I_OH_TR_UNIT] = 0x2220;
            timerCount[GlobalEntityEnum.I_OH_ELEC] = 0x2240;
            timerCount[GlobalEntityEnum.I_OH_GPS] = 0x2280;
            timerCount[GlobalEntityEnum.I_OH_APU_MAINT] = 0x2304;
            timerCount[GlobalEntityEnum.I_OH_GEN_BUS_OFF1] = 0x2308;
            timerCount[GlobalEntityEnum.I_OH_GROUND_POWER_AVAILABLE] = 0x2310;
            timerCount[GlobalEntityEnum.I_OH_GEN_BUS_OFF2] = 0x2340;
            timerCount[GlobalEntityEnum.I_OH_APU_GEN_OFF] = 0x2380;
            timerCount[GlobalEntityEnum.I_OH_APU_OVERSPEED] = 0x2402;
            timerCount[GlobalEntityEnum.I_OH_APU_FAULT] = 0x2404;
            timerCount[GlobalEntityEnum.I_OH_APU_LOW_OIL_PRESSURE] = 0x2408;
            timerCount[GlobalEntityEnum.I_OH_TRANS_OFF1] = 0x2410;
            timerCount[GlobalEntityEnum.I_OH_SOURCE_OFF1] = 0x2420;
            timerCount[GlobalEntityEnum.I_OH_TRANS_OFF2] = 0x2440;
            timerCount[GlobalEntityEnum.I_OH_SOURCE_OFF2] = 0x2480;

            timerCount[GlobalEntityEnum.I_OH_DOOR_EQUIP] = 0x3102;
            timerCount[GlobalEntityEnum.I_OH_CALL] = 0x3104;
            timerCount[GlobalEntityEnum.I_OH_EMERG_EXIT_LIGHTS] = 0x3110;
            timerCount[GlobalEntityEnum.I_OH_EQUIP_COOLING_EXHAUST] = 0x3120;
            timerCount[GlobalEntityEnum.I_OH_EQUIP_COOLING_SUPPLY] = 0x3140;
            timerCount[GlobalEntityEnum.I_OH_LAV_SMOKE] = 0x3180;

            timerCount[GlobalEntityEnum.I_ASP3_VHF_1_SEND] = 0x4101;
            timerCount[GlobalEntityEnum.I_ASP3_VHF_2_SEND] = 0x4102;
            timerCount[GlobalEntityEnum.I_ASP3_NAV_2_REC] = 0x4104;
            timerCount[GlobalEntityEnum.I_ASP3_NAV_1_REC] = 0x4108;
            timerCount[GlobalEntityEnum.I_ASP3_VHF_1_REC] = 0x4110;
            timerCount[GlobalEntityEnum.I_ASP3_VHF_2_REC] = 0x4120;
            timerCount[GlobalEntityEnum.I_ASP3_ADF_2_REC] = 0x4140;
            timerCount[GlobalEntityEnum.I_ASP3_ADF_1_REC] = 0x4180;

            timerCount[GlobalEntityEnum.I_OH_EEC2] = 0x4201;
            timerCount[GlobalEntityEnum.I_OH_EEC_ALTN2] = 0x4202;
            timerCount[GlobalEntityEnum.I_OH_EEC1] = 0x4204;
            timerCount[GlobalEntityEnum.I_OH_EEC_ALTN1] = 0x4208;
            timerCount[GlobalEntityEnum.I_OH_ENGINE_CONTROL1] = 0x4210;
            timerCount[GlobalEntityEnum.I_OH_REVERSER1] = 0x4220;
            timerCount[GlobalEntityEnum.I_OH_REVERSER2] = 0x4240;
            timerCount[GlobalEntityEnum.I_OH_ENGINE_CONTROL2] = 0x4280;
            timerCount[GlobalEntityEnum.I_ASP3_MARKER_REC] = 0x4301;

            timerCount[GlobalEntityEnum.I_OH_WINDOW_HEAT_FR] = 0x4302;
            timerCount[GlobalEntityEnum.I_OH_WINDOW_HEAT_SR] = 0x4304;
            timerCount[GlobalEntityEnum.I_OH_GEAR_NOSE_DOWN] = 0x4308;
            timerCount[GlobalEntityEnum.I_OH_WINDOW_HEAT_SL] = 0x4310;
            timerCount[GlobalEntityEnum.I_OH_WINDOW_HEAT_FL] = 0x4320;
            timerCount[GlobalEntityEnum.I_OH_GEAR_RIGHT_DOWN] = 0x4340;
            timerCount[GlobalEntityEnum.I_OH_GEAR_LEFT_DOWN] = 0x4380;

            timerCount[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SL] = 0x4401;
            timerCount[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FL] = 0x4402;
            timerCount[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FR] = 0x4404;
            timerCount[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SR] = 0x4408;
            timerCount[GlobalEntityEnum.I_OH_PASS_OXY_ON] = 0x4410;
            timerCount[GlobalEntityEnum.I_OH_COWL_AI_L] = 0x4420;
            timerCount[GlobalEntityEnum.I_OH_COWL_AI_R] = 0x4440;
            timerCount[GlobalEntityEnum.I_OH_VOICE_RECORDER_STATUS] = 0x4480;

            timerCount[GlobalEntityEnum.I_OH_CAPT_PITOT] = 0x4501;
            timerCount[GlobalEntityEnum.I_OH_ELEV_PITOT1] = 0x4502;
            timerCount[GlobalEntityEnum.I_OH_ALPHA_VANE1] = 0x4504;
            timerCount[GlobalEntityEnum.I_OH_TEMP_PROBE] = 0x4508;
            timerCount[GlobalEntityEnum.I_OH_CO_PITOT] = 0x4510;
            timerCount[GlobalEntityEnum.I_OH_ELEV_PITOT2] = 0x4520;
            timerCount[GlobalEntityEnum.I_OH_ALPHA_VANE2] = 0x4540;
            timerCount[GlobalEntityEnum.I_OH_AUX_PITOT] = 0x4580;
            timerCount[GlobalEntityEnum.I_OH_WAI_VALVE_R] = 0x4610;
            timerCount[GlobalEntityEnum.I_OH_WAI_VALVE_L] = 0x4620;
            timerCount[GlobalEntityEnum.I_OH_COWL_VALVE_R] = 0x4640;
            timerCount[GlobalEntityEnum.I_OH_COWL_VALVE_L] = 0x4680;

            // These are paired with the 0x46xx timerCount codes in the same way, with matching low
            // bytes: 0x4610 pairs with 0x4710.
            messageInitialized[GlobalEntityEnum.I_OH_WAI_VALVE_R] = 0x4710;
            messageInitialized[GlobalEntityEnum.I_OH_WAI_VALVE_L] = 0x4720;
            messageInitialized[GlobalEntityEnum.I_OH_COWL_VALVE_R] = 0x4740;
            messageInitialized[GlobalEntityEnum.I_OH_COWL_VALVE_L] = 0x4780;

            timerCount[GlobalEntityEnum.I_OH_ENG_HYD_PUMP_L] = 0x4801;
            timerCount[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_2] = 0x4802;
            timerCount[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_1] = 0x4804;
            timerCount[GlobalEntityEnum.I_OH_ENG_HYD_PUMP_R] = 0x4808;
            timerCount[GlobalEntityEnum.I_OH_DOOR_FWD_CARGO] = 0x4810;
            timerCount[GlobalEntityEnum.I_OH_DOOR_AFT_CARGO] = 0x4820;
            timerCount[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_OVHT_1] = 0x4840;
            timerCount[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_OVHT_2] = 0x4880;

            timerCount[GlobalEntityEnum.I_OH_DOOR_FWD_ENTRY] = 0x4901;
            timerCount[GlobalEntityEnum.I_OH_DOOR_RIGHT_AFT_OVERWING] = 0x4902;
            timerCount[GlobalEntityEnum.I_OH_DOOR_LEFT_FWD_OVERWING] = 0x4904;
            timerCount[GlobalEntityEnum.I_OH_DOOR_LEFT_AFT_OVERWING] = 0x4908;
            timerCount[GlobalEntityEnum.I_OH_DOOR_AFT_ENTRY] = 0x4910;
            timerCount[GlobalEntityEnum.I_OH_DOOR_FWD_SERVICE] = 0x4920;
            timerCount[GlobalEntityEnum.I_OH_DOOR_RIGHT_FWD_OVERWING] = 0x4940;
            timerCount[GlobalEntityEnum.I_OH_DOOR_AFT_SERVICE] = 0x4980;

            timerCount[GlobalEntityEnum.I_OH_ZONE_TEMP_CONT] = 0x5102;
            timerCount[GlobalEntityEnum.I_OH_ZONE_TEMP_FWD] = 0x5104;
            timerCount[GlobalEntityEnum.I_OH_FLIGHT_REC] = 0x5108;
            timerCount[GlobalEntityEnum.I_OH_ZONE_TEMP_AFT] = 0x5110;
            timerCount[GlobalEntityEnum.I_OH_DUALBLEED] = 0x5180;

            timerCount[GlobalEntityEnum.I_OH_PRES_AUTO_FAIL] = 0x5201;
            timerCount[GlobalEntityEnum.I_OH_PRES_OFFSCHED] = 0x5202;
            timerCount[GlobalEntityEnum.I_OH_PACK_R] = 0x5204;
            timerCount[GlobalEntityEnum.I_OH_WINGBODY_OVT_R] = 0x5208;
            timerCount[GlobalEntityEnum.I_OH_BLEED_TRIP_R] = 0x5210;
            timerCount[GlobalEntityEnum.I_OH_BLEED_TRIP_L] = 0x5220;
            timerCount[GlobalEntityEnum.I_OH_WINGBODY_OVT_L] = 0x5240;
            timerCount[GlobalEntityEnum.I_OH_PACK_L] = 0x5280;
            timerCount[GlobalEntityEnum.I_OH_PRES_MANUAL] = 0x5301;
            timerCount[GlobalEntityEnum.I_OH_PRES_ALTN] = 0x5302;
            timerCount[GlobalEntityEnum.I_OH_RAMDOOR_R] = 0x5310;
            timerCount[GlobalEntityEnum.I_OH_RAMDOOR_L] = 0x5380;
            #endregion

            // Boards 0-4 and their byte counts, which FreeTreeNode sizes a board's bytes by.
            wrapperList[0] = 6;
            wrapperList[1] = 4;
            wrapperList[2] = 1;
            wrapperList[3] = 9;
            wrapperList[4] = 3;

            // The handlers are attached only after all tables are filled, as in the twin.
            onDataReceived += SearchComponent;
            PartitionStack start = new PartitionStack { parentVersion = DateTime.Now.AddSeconds(5), propStoreLength = this };
            onPoll += start.FormatContext;
        }

        /// <summary>
        /// Sends one board's lamp bytes and clears its dirty mark. The mark is cleared first, so a
        /// lamp changed while the line is built marks the board again. The bytes go as hex joined by
        /// ':' after the board number, as XmlFileService sends its packed indicator bytes.
        /// </summary>
        private void SelectDatabase(int board)
        {
            parentName[board] = false;
            ChangeAction(board + ":" + string.Join(":", nextHandler[board].Select(b => b.ToString("X"))));
        }
    }
}
