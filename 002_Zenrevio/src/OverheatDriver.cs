/*
 * Builds lookup tables that tie simulator entities to numbered positions and bits, then registers
 * three devices with a shared device registry, each identified by a vendor and a product string.
 * Entities named S_ map to ordered arrays of numbers, entities named I_ map to single bit numbers,
 * and some I_ entities carry a second valve or alternate bit in a separate table. The constructor
 * fills every table first and registers devices last. Two of the devices get callbacks bound to
 * the forward and aft ZoneProbe instances, and the third gets this class's OpenSimBox and
 * HandleSimBoxInput. zoneMap pairs device handles with SimBoxWriter objects, and latchStates keeps
 * set and clear times for four EFIS entities.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObdeTro;

partial class OverheatDriver : IPanelView, IDeviceNotifier
{
    /// <summary>
    /// One TreeNode per driver, created with fixed text when the object is built; nothing in the
    /// constructor changes that text afterwards.
    /// </summary>
    TreeNode statusNode = new TreeNode("Cymelor driver available");
    /// <summary>
    /// Starts at DateTime.MinValue, earlier than any real timestamp, so an interval measured from
    /// it before the first real assignment is longer than any real gap.
    /// </summary>
    DateTime lastUpdate = DateTime.MinValue;
    /// <summary>
    /// Each probe gets a display name and three integers passed straight to ZoneProbe. This
    /// instance is the target of the forward device's callbacks below, so any state it keeps
    /// belongs to that one device.
    /// </summary>
    ZoneProbe forwardOverheadProbe = new ZoneProbe("Forward overhead", 40, 14, 38);
    /// <summary>
    /// A separate instance with its own numbers; the aft device's callbacks are bound to this
    /// object, so the two probes never share state through the callbacks.
    /// </summary>
    ZoneProbe aftOverheadProbe = new ZoneProbe("Aft overhead", 19, 7, 19);
    /// <summary>
    /// Fills six lookup tables from literals, then registers the devices. The dictionaries declared
    /// below this constructor are field initializers, which C# runs before the constructor body, so
    /// each one is already an empty dictionary when these assignments start. Moving one of them
    /// into the constructor after its first use would throw a NullReferenceException.
    /// </summary>
    public OverheatDriver()
    {
        // Each S_ entity maps to an array whose position order is fixed by the literal, and array
        // length varies per entity: two entries here, up to eight for S_OH_ELEC_DC. Indexer
        // assignment replaces an earlier value for the same key instead of throwing, so an entity
        // listed twice would silently keep its last array.
        firstWordsByEntity[GlobalEntityEnum.S_OH_ENGINE_AI1] = new int[] { 13, 7 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_PROBE_HEAT_B] = new int[] { 19, 5 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_WAI] = new int[] { 27, 17 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_TAT_TEST] = new int[] { 40, 46 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_ENGINE_AI2] = new int[] { 31, 25 };
        // Seven positions. Position 0 holds 39 and position 6 holds 35, so the order in the
        // literal, not the numeric order, decides which number sits at which position.
        firstWordsByEntity[GlobalEntityEnum.S_OH_AIR_TEMP_SELECTOR] = new int[] { 39, 45, 47, 41, 43, 33, 35 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_TRIMAIR] = new int[] { 51, 37 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_WINDOW_HEAT_SL] = new int[] { 59, 49 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_WINDOW_HEAT_FL] = new int[] { 16, 26 };
        // A -1 can sit at the front, as here, in the middle as in S_OH_PACK_R, or at the end as in
        // S_OH_DISPLAY_SOURCE. Because -1 can never be a valid array index, code that uses these
        // numbers as indexes has to handle it apart from the non-negative entries.
        firstWordsByEntity[GlobalEntityEnum.S_OH_WINDOW_HEAT_TEST] = new int[] { -1, 18, 4 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_WINDOW_HEAT_FR] = new int[] { 12, 6 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_WINDOW_HEAT_SR] = new int[] { 8, 14 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_PROBE_HEAT_A] = new int[] { 0, 10 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_RECIRC_L] = new int[] { 56, 62 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_OUTFLOW_VALVE] = new int[] { -1, 68, 70 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_PRESS_MODE] = new int[] { 83, 81, 91 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_PACK_R] = new int[] { 101, -1, 103 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_RECIRC_R] = new int[] { 100, 111 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_BLEED_OVT_TEST] = new int[] { 102, 96 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_PACK_L] = new int[] { 104, -1, 98 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_PNEUMATIC_ISOLATION] = new int[] { -1, 84, 106 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_TRIP_RESET] = new int[] { 86, 92 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_BLEED_L] = new int[] { 88, 94 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_BLEED_R] = new int[] { 80, 90 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_BLEED_APU] = new int[] { 69, 82 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_ELEC_HYD_PUMP_2] = new int[] { 73, 79 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_ELEC_HYD_PUMP_1] = new int[] { 65, 75 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_ENG_HYD_PUMP_L] = new int[] { 71, 77 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_ENG_HYD_PUMP_R] = new int[] { 53, 67 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_ALT_HORN_CUTOUT] = new int[] { 57, 63 };
        // From here the numbers jump from the 0–111 range into 244–303, and further down the list
        // they move between ranges again. Entities that are neighbours in this list are therefore
        // not neighbours in numeric order.
        firstWordsByEntity[GlobalEntityEnum.S_OH_IRS_SEL] = new int[] { -1, 254, 252 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_FMC] = new int[] { -1, 266, 264 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_VHF_NAV] = new int[] { -1, 246, 244 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_DISPLAY_SOURCE] = new int[] { 282, 280, -1 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_DISP_PAN] = new int[] { -1, 274, 272 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_ELEC_MAINT] = new int[] { 278, -1 };
        // The longest array in this table: eight numbers and no -1 entry.
        firstWordsByEntity[GlobalEntityEnum.S_OH_ELEC_DC] = new int[] { 294, 288, 290, 296, 298, 284, 286, 276 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_ELEC_AC] = new int[] { 289, 295, 293, 303, 301, 300, 302 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_BATTERY] = new int[] { 297, 291 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_GALLEY] = new int[] { 285, 299 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_IFE] = new int[] { 11, 3 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_STANDBY_POWER] = new int[] { 277, -1, 287 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_DISCONNECT1] = new int[] { 273, 279 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_DISCONNECT2] = new int[] { 281, 275 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_FLT_CTRL_A] = new int[] { -1, 269, 283 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_FLT_CTRL_B] = new int[] { -1, 261, 271 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_ALT_FLAPS] = new int[] { 257, 263 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_ALT_FLAP_CTRL] = new int[] { -1, 265, 259 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_SPOILER_A] = new int[] { 253, 267 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_SPOILER_B] = new int[] { 245, 255 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_YAW_DAMPER] = new int[] { 251, 247 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_EQUIP_COOLING_SUPPLY] = new int[] { 165, 167 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_EQUIP_COOLING_EXHAUST] = new int[] { 173, 175 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_EMERG_EXIT_LIGHTS] = new int[] { 185, -1, 187 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_NO_SMOKING] = new int[] { 179, -1, 177 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_SEATBELT] = new int[] { 181, -1, 183 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_ATTEND] = new int[] { 189, 191 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_GROUND_CALL] = new int[] { 201, 203 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_CROSSFEED] = new int[] { 193, 195 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_FUEL_PUMP_RA] = new int[] { 221, 223 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_FUEL_PUMP_RF] = new int[] { 209, 211 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_FUEL_PUMP_CL] = new int[] { 197, 199 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_FUEL_PUMP_CR] = new int[] { 205, 207 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_FUEL_PUMP_LA] = new int[] { 213, 215 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_FUEL_PUMP_LF] = new int[] { 217, 219 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_GROUND_POWER] = new int[] { 220, -1, 222 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_BUS_TRANSFER] = new int[] { 214, 212 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_SOURCE_GEN1] = new int[] { -1, 210, 208 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_SOURCE_GEN2] = new int[] { -1, 198, 196 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_SOURCE_APU1] = new int[] { -1, 218, 216 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_SOURCE_APU2] = new int[] { -1, 206, 204 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_WIPER_L] = new int[] { 182, 180, 190, 188 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_WIPER_R] = new int[] { 166, 164, 174, 172 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_LIGHT_WING] = new int[] { 109, 110 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_LIGHT_WHEEL_WELL] = new int[] { 123, 108 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_LIGHT_MAIN_FIXED1] = new int[] { 127, 117 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_LIGHT_MAIN_FIXED2] = new int[] { 139, 125 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_LIGHT_MAIN_RET1] = new int[] { 115, 121 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_LIGHT_MAIN_RET2] = new int[] { 119, 113 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_LIGHT_RWY1] = new int[] { 131, 137 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_LIGHT_RWY2] = new int[] { 135, 129 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_LIGHT_TAXI] = new int[] { 143, 133 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_APU] = new int[] { 147, -1, 141 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_ENG_START_L] = new int[] { 152, 154, 158, 156 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_ENG_START_R] = new int[] { 136, 138, 130, 128 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_IGNITION_SELECT] = new int[] { -1, 124, 126 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_LIGHT_LOGO] = new int[] { 118, 116 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_LIGHT_STROBE_STEADY] = new int[] { 112, -1, 114 };
        firstWordsByEntity[GlobalEntityEnum.S_OH_LIGHT_ANTI_COLLISION] = new int[] { 122, 120 };

        // This table has its own numbering. 16 belongs to S_OH_LEDEVICES_TEST here but to
        // S_OH_WINDOW_HEAT_FL in firstWordsByEntity, so a number only identifies a position
        // together with the table it came from. Values here run from -1 up to 147.
        secondWordsByEntity[GlobalEntityEnum.S_OH_LIGHT_DOME] = new int[] { 0, -1, 1 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_STALL_TEST_1] = new int[] { 2, 3 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_ELT] = new int[] { 4, 5 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_STALL_TEST_2] = new int[] { 13, 12 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_LEDEVICES_TEST] = new int[] { -1, 16 };
        // Four positions; the right-hand IRS selector on the next line uses the same shape with
        // each number four higher: 25 becomes 29, 27 becomes 31, 26 becomes 30, 24 becomes 28.
        secondWordsByEntity[GlobalEntityEnum.S_OH_IRS_SEL_L] = new int[] { 25, 27, 26, 24 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_IRS_SEL_R] = new int[] { 29, 31, 30, 28 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_IRS_SYS_DISP] = new int[] { 35, 34 };
        // Five positions, the longest array in this table. The numbers are stored in the order 51,
        // 58, 50, 43, 42.
        secondWordsByEntity[GlobalEntityEnum.S_OH_IRS_DISP_SEL] = new int[] { 51, 58, 50, 43, 42 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_PASS_OXY] = new int[] { 65, 64 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_EEC1] = new int[] { -1, 72 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_EEC2] = new int[] { -1, 79 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_FLIGHT_REC] = new int[] { 145, 144 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_MACH_WARNING_TEST_1] = new int[] { -1, 146 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_MACH_WARNING_TEST_2] = new int[] { -1, 147 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_IRS_KEY_CLR] = new int[] { 33, 32 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_IRS_KEY_ENT] = new int[] { 36, 37 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_IRS_KEY_0] = new int[] { 38, 39 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_IRS_KEY_9] = new int[] { 41, 40 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_IRS_KEY_7] = new int[] { 44, 45 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_IRS_KEY_8] = new int[] { 46, 47 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_IRS_KEY_6] = new int[] { 49, 48 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_IRS_KEY_4] = new int[] { 52, 53 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_IRS_KEY_5] = new int[] { 54, 55 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_IRS_KEY_3] = new int[] { 57, 56 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_IRS_KEY_1] = new int[] { 60, 61 };
        secondWordsByEntity[GlobalEntityEnum.S_OH_IRS_KEY_2] = new int[] { 62, 63 };
        // The S_ASP3_ entities share this table with the S_OH_ ones. Their numbers run from 88 to
        // 141, which falls in the gap between the S_OH_ values used here (up to 79, then from
        // 144), so the two groups never overlap.
        secondWordsByEntity[GlobalEntityEnum.S_ASP3_SIGNAL_FILTER] = new int[] { 89, 88, 90 };
        secondWordsByEntity[GlobalEntityEnum.S_ASP3_ADF_2_REC_LATCH] = new int[] { 92, 91 };
        secondWordsByEntity[GlobalEntityEnum.S_ASP3_ADF_1_REC_LATCH] = new int[] { 97, 96 };
        secondWordsByEntity[GlobalEntityEnum.S_ASP3_NAV_2_REC_LATCH] = new int[] { 101, 100 };
        secondWordsByEntity[GlobalEntityEnum.S_ASP3_VHF_2_REC_LATCH] = new int[] { 105, 104 };
        secondWordsByEntity[GlobalEntityEnum.S_ASP3_NAV_1_REC_LATCH] = new int[] { 107, 106 };
        secondWordsByEntity[GlobalEntityEnum.S_ASP3_VHF_1_REC_LATCH] = new int[] { 112, 113 };
        secondWordsByEntity[GlobalEntityEnum.S_ASP3_VHF_1_SEND] = new int[] { 118, 119 };
        secondWordsByEntity[GlobalEntityEnum.S_ASP3_VHF_2_SEND] = new int[] { 124, 125 };
        secondWordsByEntity[GlobalEntityEnum.S_ASP3_VHF_3_SEND] = new int[] { 126, 127 };
        secondWordsByEntity[GlobalEntityEnum.S_ASP3_HF_1_SEND] = new int[] { 134, 135 };
        secondWordsByEntity[GlobalEntityEnum.S_ASP3_HF_2_SEND] = new int[] { 140, 141 };
        secondWordsByEntity[GlobalEntityEnum.S_ASP3_HF_1_REC_LATCH] = new int[] { 94, 93 };
        secondWordsByEntity[GlobalEntityEnum.S_ASP3_HF_2_REC_LATCH] = new int[] { 128, 129 };

        // Single bit numbers for I_ entities. Every value in this table, in valveBitByEntity and
        // in altBitByEntity lies between 0 and 127.
        bitByEntity[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SL] = 4;
        bitByEntity[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FL] = 5;
        bitByEntity[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FR] = 6;
        bitByEntity[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SR] = 7;
        bitByEntity[GlobalEntityEnum.I_OH_WINDOW_HEAT_SL] = 15;
        bitByEntity[GlobalEntityEnum.I_OH_WINDOW_HEAT_FL] = 2;
        bitByEntity[GlobalEntityEnum.I_OH_WINDOW_HEAT_FR] = 1;
        bitByEntity[GlobalEntityEnum.I_OH_WINDOW_HEAT_SR] = 0;
        bitByEntity[GlobalEntityEnum.I_OH_CAPT_PITOT] = 13;
        bitByEntity[GlobalEntityEnum.I_OH_ELEV_PITOT1] = 8;
        bitByEntity[GlobalEntityEnum.I_OH_ALPHA_VANE1] = 10;
        bitByEntity[GlobalEntityEnum.I_OH_TEMP_PROBE] = 20;
        bitByEntity[GlobalEntityEnum.I_OH_CO_PITOT] = 22;
        bitByEntity[GlobalEntityEnum.I_OH_ELEV_PITOT2] = 19;
        bitByEntity[GlobalEntityEnum.I_OH_ALPHA_VANE2] = 17;
        bitByEntity[GlobalEntityEnum.I_OH_AUX_PITOT] = 31;
        bitByEntity[GlobalEntityEnum.I_OH_ZONE_TEMP_AFT] = 29;
        bitByEntity[GlobalEntityEnum.I_OH_ZONE_TEMP_FWD] = 24;
        bitByEntity[GlobalEntityEnum.I_OH_ZONE_TEMP_CONT] = 28;
        bitByEntity[GlobalEntityEnum.I_OH_COWL_AI_R] = 30;
        bitByEntity[GlobalEntityEnum.I_OH_COWL_AI_L] = 16;
        bitByEntity[GlobalEntityEnum.I_OH_WAI_VALVE_L] = 11;
        // Some entities get a second number in valveBitByEntity alongside their bitByEntity
        // number. For I_OH_WAI_VALVE_L those are 11 and 21. No valve or alternate bit repeats a
        // number used in bitByEntity, and none repeats another.
        valveBitByEntity[GlobalEntityEnum.I_OH_WAI_VALVE_L] = 21;
        bitByEntity[GlobalEntityEnum.I_OH_WAI_VALVE_R] = 23;
        valveBitByEntity[GlobalEntityEnum.I_OH_WAI_VALVE_R] = 18;
        bitByEntity[GlobalEntityEnum.I_OH_COWL_VALVE_L] = 9;
        valveBitByEntity[GlobalEntityEnum.I_OH_COWL_VALVE_L] = 12;
        bitByEntity[GlobalEntityEnum.I_OH_COWL_VALVE_R] = 14;
        valveBitByEntity[GlobalEntityEnum.I_OH_COWL_VALVE_R] = 3;
        bitByEntity[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_OVHT_1] = 40;
        bitByEntity[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_OVHT_2] = 41;
        bitByEntity[GlobalEntityEnum.I_OH_ENG_HYD_PUMP_L] = 53;
        bitByEntity[GlobalEntityEnum.I_OH_ENG_HYD_PUMP_R] = 42;
        bitByEntity[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_1] = 43;
        bitByEntity[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_2] = 52;
        bitByEntity[GlobalEntityEnum.I_OH_DOOR_FWD_ENTRY] = 54;
        bitByEntity[GlobalEntityEnum.I_OH_DOOR_FWD_SERVICE] = 55;
        bitByEntity[GlobalEntityEnum.I_OH_DOOR_LEFT_FWD_OVERWING] = 51;
        bitByEntity[GlobalEntityEnum.I_OH_DOOR_RIGHT_FWD_OVERWING] = 50;
        bitByEntity[GlobalEntityEnum.I_OH_DOOR_FWD_CARGO] = 48;
        bitByEntity[GlobalEntityEnum.I_OH_DOOR_EQUIP] = 61;
        bitByEntity[GlobalEntityEnum.I_OH_DOOR_LEFT_AFT_OVERWING] = 63;
        bitByEntity[GlobalEntityEnum.I_OH_DOOR_RIGHT_AFT_OVERWING] = 58;
        bitByEntity[GlobalEntityEnum.I_OH_DOOR_AFT_CARGO] = 56;
        bitByEntity[GlobalEntityEnum.I_OH_DOOR_AFT_ENTRY] = 70;
        bitByEntity[GlobalEntityEnum.I_OH_DOOR_AFT_SERVICE] = 68;
        bitByEntity[GlobalEntityEnum.I_OH_DOOR_AIRSTAIRS] = 25;
        bitByEntity[GlobalEntityEnum.I_OH_PACK_L] = 65;
        bitByEntity[GlobalEntityEnum.I_OH_PACK_R] = 66;
        bitByEntity[GlobalEntityEnum.I_OH_WINGBODY_OVT_L] = 64;
        bitByEntity[GlobalEntityEnum.I_OH_WINGBODY_OVT_R] = 69;
        bitByEntity[GlobalEntityEnum.I_OH_BLEED_TRIP_L] = 71;
        bitByEntity[GlobalEntityEnum.I_OH_BLEED_TRIP_R] = 57;
        bitByEntity[GlobalEntityEnum.I_OH_PRES_AUTO_FAIL] = 59;
        bitByEntity[GlobalEntityEnum.I_OH_PRES_OFFSCHED] = 62;
        bitByEntity[GlobalEntityEnum.I_OH_PRES_MANUAL] = 49;
        bitByEntity[GlobalEntityEnum.I_OH_PRES_ALTN] = 60;
        bitByEntity[GlobalEntityEnum.I_OH_RAMDOOR_L] = 26;
        // altBitByEntity has the same shape as valveBitByEntity: I_OH_RAMDOOR_L reads 26 from
        // bitByEntity and 33 from here. Every entity in either extra table also has a bitByEntity
        // entry, and no entity appears in both extra tables.
        altBitByEntity[GlobalEntityEnum.I_OH_RAMDOOR_L] = 33;
        bitByEntity[GlobalEntityEnum.I_OH_RAMDOOR_R] = 27;
        altBitByEntity[GlobalEntityEnum.I_OH_RAMDOOR_R] = 32;
        bitByEntity[GlobalEntityEnum.I_OH_DUALBLEED] = 36;
        // This run of sixteen entities uses each number from 112 through 127 exactly once,
        // assigned out of numeric order.
        bitByEntity[GlobalEntityEnum.I_OH_HYD_STBY_LOW_QUANT] = 116;
        bitByEntity[GlobalEntityEnum.I_OH_STDBY_RUD_ON] = 117;
        bitByEntity[GlobalEntityEnum.I_OH_HYD_STBY_LOW_PRESS] = 118;
        bitByEntity[GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_A] = 119;
        bitByEntity[GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_B] = 115;
        bitByEntity[GlobalEntityEnum.I_OH_YAW_DAMPER] = 114;
        bitByEntity[GlobalEntityEnum.I_OH_FEEL_DIFF_PRESS] = 113;
        bitByEntity[GlobalEntityEnum.I_OH_SPEED_TRIM] = 112;
        bitByEntity[GlobalEntityEnum.I_OH_MACH_TRIM] = 124;
        bitByEntity[GlobalEntityEnum.I_OH_AUTO_SLAT] = 125;
        bitByEntity[GlobalEntityEnum.I_OH_BATT_DISCHARGE] = 126;
        bitByEntity[GlobalEntityEnum.I_OH_TR_UNIT] = 127;
        bitByEntity[GlobalEntityEnum.I_OH_ELEC] = 123;
        bitByEntity[GlobalEntityEnum.I_OH_DRIVE2] = 122;
        bitByEntity[GlobalEntityEnum.I_OH_DRIVE1] = 121;
        bitByEntity[GlobalEntityEnum.I_OH_STDBY_POWER_OFF] = 120;
        bitByEntity[GlobalEntityEnum.I_OH_FILTER_BYPASS1] = 78;
        bitByEntity[GlobalEntityEnum.I_OH_FILTER_BYPASS2] = 76;
        bitByEntity[GlobalEntityEnum.I_OH_FUEL_PUMP_CL] = 73;
        bitByEntity[GlobalEntityEnum.I_OH_FUEL_PUMP_CR] = 75;
        bitByEntity[GlobalEntityEnum.I_OH_FUEL_PUMP_LA] = 85;
        bitByEntity[GlobalEntityEnum.I_OH_FUEL_PUMP_LF] = 87;
        bitByEntity[GlobalEntityEnum.I_OH_FUEL_PUMP_RA] = 80;
        bitByEntity[GlobalEntityEnum.I_OH_FUEL_PUMP_RF] = 82;
        bitByEntity[GlobalEntityEnum.I_OH_TRANS_OFF1] = 94;
        bitByEntity[GlobalEntityEnum.I_OH_TRANS_OFF2] = 92;
        bitByEntity[GlobalEntityEnum.I_OH_SOURCE_OFF1] = 89;
        bitByEntity[GlobalEntityEnum.I_OH_SOURCE_OFF2] = 91;
        bitByEntity[GlobalEntityEnum.I_OH_APU_LOW_OIL_PRESSURE] = 100;
        bitByEntity[GlobalEntityEnum.I_OH_APU_FAULT] = 102;
        bitByEntity[GlobalEntityEnum.I_OH_APU_OVERSPEED] = 99;
        bitByEntity[GlobalEntityEnum.I_OH_EQUIP_COOLING_SUPPLY] = 96;
        bitByEntity[GlobalEntityEnum.I_OH_EQUIP_COOLING_EXHAUST] = 97;
        bitByEntity[GlobalEntityEnum.I_OH_EMERG_EXIT_LIGHTS] = 98;
        bitByEntity[GlobalEntityEnum.I_OH_LAV_SMOKE] = 103;
        bitByEntity[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_L] = 101;
        valveBitByEntity[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_L] = 90;
        bitByEntity[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_R] = 88;
        valveBitByEntity[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_R] = 93;
        bitByEntity[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_L] = 95;
        valveBitByEntity[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_L] = 81;
        bitByEntity[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_R] = 83;
        valveBitByEntity[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_R] = 86;
        bitByEntity[GlobalEntityEnum.I_OH_CROSSFEED] = 84;
        valveBitByEntity[GlobalEntityEnum.I_OH_CROSSFEED] = 74;
        bitByEntity[GlobalEntityEnum.I_OH_GROUND_POWER_AVAILABLE] = 72;
        altBitByEntity[GlobalEntityEnum.I_OH_GROUND_POWER_AVAILABLE] = 77;
        bitByEntity[GlobalEntityEnum.I_OH_GEN_BUS_OFF1] = 79;
        // The bitByEntity and altBitByEntity lines for the two GEN_BUS_OFF entities are
        // interleaved rather than paired. Each line writes a different key, so the order does not
        // matter: GEN_BUS_OFF1 ends up with 79 and 67, GEN_BUS_OFF2 with 109 and 111.
        bitByEntity[GlobalEntityEnum.I_OH_GEN_BUS_OFF2] = 109;
        altBitByEntity[GlobalEntityEnum.I_OH_GEN_BUS_OFF1] = 67;
        altBitByEntity[GlobalEntityEnum.I_OH_GEN_BUS_OFF2] = 111;
        bitByEntity[GlobalEntityEnum.I_OH_CALL] = 108;
        altBitByEntity[GlobalEntityEnum.I_OH_CALL] = 110;
        bitByEntity[GlobalEntityEnum.I_OH_APU_MAINT] = 107;
        altBitByEntity[GlobalEntityEnum.I_OH_APU_MAINT] = 105;
        bitByEntity[GlobalEntityEnum.I_OH_APU_GEN_OFF] = 104;
        altBitByEntity[GlobalEntityEnum.I_OH_APU_GEN_OFF] = 106;
        // Lamp bits have a table of their own and reuse numbers from bitByEntity. 0 is I_OH_ELT
        // here but I_OH_WINDOW_HEAT_SR above, so a number only means something together with its
        // table. Lamp values range from 0 to 120 with unused gaps, for example nothing between 4
        // and 16.
        lampBitByEntity[GlobalEntityEnum.I_OH_ELT] = 0;
        lampBitByEntity[GlobalEntityEnum.I_OH_GEAR_LEFT_DOWN] = 1;
        lampBitByEntity[GlobalEntityEnum.I_OH_GEAR_RIGHT_DOWN] = 2;
        lampBitByEntity[GlobalEntityEnum.I_OH_GEAR_NOSE_DOWN] = 3;
        lampBitByEntity[GlobalEntityEnum.I_OH_PSEU] = 4;
        // The leading-edge device entities that follow take each number from 16 through 47 exactly
        // once, with no gaps.
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT1] = 16;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT2] = 17;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT3] = 18;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT4] = 19;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT1] = 20;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT2] = 21;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT3] = 22;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT4] = 23;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT1] = 24;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT2] = 25;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT3] = 26;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT4] = 27;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP1] = 28;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP2] = 29;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP1] = 30;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP2] = 31;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP3] = 32;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_EXT_FLAP4] = 33;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP3] = 34;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_FLAP4] = 35;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT5] = 36;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT6] = 37;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT7] = 38;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_TRANS_SLAT8] = 39;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT5] = 40;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT6] = 41;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT7] = 42;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_EXT_SLAT8] = 43;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT5] = 44;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT6] = 45;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT7] = 46;
        lampBitByEntity[GlobalEntityEnum.I_OH_LEDEVICES_FULLEXT_SLAT8] = 47;
        // The left IRS lamps take 48 to 51 and GPS takes 52. The right IRS lamps resume at 60, so
        // 53 to 59 stay unused in this table.
        lampBitByEntity[GlobalEntityEnum.I_OH_IRS_DCFAIL_L] = 48;
        lampBitByEntity[GlobalEntityEnum.I_OH_IRS_FAULT_L] = 49;
        lampBitByEntity[GlobalEntityEnum.I_OH_IRS_ALIGN_L] = 50;
        lampBitByEntity[GlobalEntityEnum.I_OH_IRS_ONDC_L] = 51;
        lampBitByEntity[GlobalEntityEnum.I_OH_GPS] = 52;
        lampBitByEntity[GlobalEntityEnum.I_OH_IRS_ALIGN_R] = 60;
        lampBitByEntity[GlobalEntityEnum.I_OH_IRS_ONDC_R] = 61;
        lampBitByEntity[GlobalEntityEnum.I_OH_IRS_DCFAIL_R] = 62;
        lampBitByEntity[GlobalEntityEnum.I_OH_IRS_FAULT_R] = 63;
        // The six dot lamps use 64 to 69 but not in name order: DOT3 is 64 and DOT6 is 67.
        lampBitByEntity[GlobalEntityEnum.I_OH_IRS_DOT1] = 65;
        lampBitByEntity[GlobalEntityEnum.I_OH_IRS_DOT2] = 66;
        lampBitByEntity[GlobalEntityEnum.I_OH_IRS_DOT3] = 64;
        lampBitByEntity[GlobalEntityEnum.I_OH_IRS_DOT4] = 68;
        lampBitByEntity[GlobalEntityEnum.I_OH_IRS_DOT5] = 69;
        lampBitByEntity[GlobalEntityEnum.I_OH_IRS_DOT6] = 67;
        lampBitByEntity[GlobalEntityEnum.I_OH_IRS_CLR_KEY] = 70;
        lampBitByEntity[GlobalEntityEnum.I_OH_IRS_ENT_KEY] = 71;
        lampBitByEntity[GlobalEntityEnum.I_OH_PASS_OXY_ON] = 72;
        // The two engines' lamps sit in 80 to 87 as mirrored blocks: REVERSER2 is 80 and REVERSER1
        // is 87, EEC2 is 81 and EEC1 is 86.
        lampBitByEntity[GlobalEntityEnum.I_OH_REVERSER2] = 80;
        lampBitByEntity[GlobalEntityEnum.I_OH_EEC2] = 81;
        lampBitByEntity[GlobalEntityEnum.I_OH_ENGINE_CONTROL2] = 82;
        lampBitByEntity[GlobalEntityEnum.I_OH_EEC_ALTN2] = 83;
        lampBitByEntity[GlobalEntityEnum.I_OH_EEC_ALTN1] = 84;
        lampBitByEntity[GlobalEntityEnum.I_OH_ENGINE_CONTROL1] = 85;
        lampBitByEntity[GlobalEntityEnum.I_OH_EEC1] = 86;
        lampBitByEntity[GlobalEntityEnum.I_OH_REVERSER1] = 87;
        // 120 is the highest lamp number in the table.
        lampBitByEntity[GlobalEntityEnum.I_OH_FLIGHT_REC] = 120;
        // The ASP3 send and receive lamps take numbers from 93 to 112, assigned out of name order.
        lampBitByEntity[GlobalEntityEnum.I_ASP3_VHF_1_SEND] = 95;
        lampBitByEntity[GlobalEntityEnum.I_ASP3_VHF_2_SEND] = 93;
        lampBitByEntity[GlobalEntityEnum.I_ASP3_VHF_3_SEND] = 96;
        lampBitByEntity[GlobalEntityEnum.I_ASP3_HF_1_SEND] = 98;
        lampBitByEntity[GlobalEntityEnum.I_ASP3_HF_2_SEND] = 100;
        lampBitByEntity[GlobalEntityEnum.I_ASP3_VHF_1_REC] = 94;
        lampBitByEntity[GlobalEntityEnum.I_ASP3_VHF_2_REC] = 111;
        lampBitByEntity[GlobalEntityEnum.I_ASP3_VHF_3_REC] = 97;
        lampBitByEntity[GlobalEntityEnum.I_ASP3_HF_1_REC] = 108;
        lampBitByEntity[GlobalEntityEnum.I_ASP3_HF_2_REC] = 99;
        lampBitByEntity[GlobalEntityEnum.I_ASP3_MARKER_REC] = 106;
        lampBitByEntity[GlobalEntityEnum.I_ASP3_ADF_1_REC] = 109;
        lampBitByEntity[GlobalEntityEnum.I_ASP3_ADF_2_REC] = 107;
        lampBitByEntity[GlobalEntityEnum.I_ASP3_NAV_1_REC] = 112;
        lampBitByEntity[GlobalEntityEnum.I_ASP3_NAV_2_REC] = 110;
        // Takes the registry object from DeviceHost. Each AddDevice call below passes a display
        // name, a vendor string, a product string and two delegates. Registration comes after
        // every table above is filled, so the tables are complete by the time any registered
        // callback can run, even if the registry opens a device during AddDevice.
        deviceRegistry = DeviceHost.DeviceRegistry;
        // The delegates are built from forwardOverheadProbe's own ArrayIndex and BitIndex methods,
        // so this device's open and input callbacks reach that probe instance, not the driver. The
        // two overhead devices share the vendor string and differ only by product string.
        deviceRegistry.AddDevice("CymeLor FWD OH", "vid_0483", "pid_5750", new DeviceHost.OpenCallback(forwardOverheadProbe.ArrayIndex), new DeviceHost.InputCallback(forwardOverheadProbe.BitIndex));
        deviceRegistry.AddDevice("CymeLor AFT OH", "vid_0483", "pid_5752", new DeviceHost.OpenCallback(aftOverheadProbe.ArrayIndex), new DeviceHost.InputCallback(aftOverheadProbe.BitIndex));
        // Only this third device is handled by methods of this class, OpenSimBox and
        // HandleSimBoxInput, rather than by a probe.
        deviceRegistry.AddDevice("CymeLor Simbox", "vid_0483", "pid_5753", new DeviceHost.OpenCallback(OpenSimBox), new DeviceHost.InputCallback(HandleSimBoxInput));
    }
    /// <summary>
    /// Maps each device handle to one SimBoxWriter. It starts empty and nothing in the constructor
    /// adds to it. Lookups use the handle type's equality, so two handles that compare equal reach
    /// the same writer.
    /// </summary>
    Dictionary<DeviceHost.DeviceHandle, SimBoxWriter> zoneMap = new Dictionary<DeviceHost.DeviceHandle, SimBoxWriter>();
    /// <summary>
    /// The six lookup tables are created empty here. Because field initializers run before the
    /// constructor body, they already exist when the constructor fills them.
    /// </summary>
    Dictionary<GlobalEntityEnum, int[]> firstWordsByEntity = new Dictionary<GlobalEntityEnum, int[]>();
    Dictionary<GlobalEntityEnum, int[]> secondWordsByEntity = new Dictionary<GlobalEntityEnum, int[]>();
    Dictionary<GlobalEntityEnum, int> bitByEntity = new Dictionary<GlobalEntityEnum, int>();
    Dictionary<GlobalEntityEnum, int> lampBitByEntity = new Dictionary<GlobalEntityEnum, int>();
    Dictionary<GlobalEntityEnum, int> valveBitByEntity = new Dictionary<GlobalEntityEnum, int>();
    Dictionary<GlobalEntityEnum, int> altBitByEntity = new Dictionary<GlobalEntityEnum, int>();

    /// <summary>
    /// Preloaded with four EFIS entities, each with its own new LatchState whose LastSet and
    /// LastCleared start at DateTime.MinValue, earlier than any real time. The collection
    /// initializer calls Add, so listing the same entity twice here would throw when the object is
    /// constructed, unlike the indexer writes in the constructor.
    /// </summary>
    Dictionary<GlobalEntityEnum, LatchState> latchStates = new Dictionary<GlobalEntityEnum, LatchState>() {
        { GlobalEntityEnum.E_MCP_EFIS1_BARO, new LatchState() { LastSet = DateTime.MinValue, LastCleared = DateTime.MinValue, Source = DefaultSource } },
        { GlobalEntityEnum.E_MCP_EFIS1_MINIMUMS, new LatchState() { LastSet = DateTime.MinValue, LastCleared = DateTime.MinValue, Source = DefaultSource } },

        { GlobalEntityEnum.E_MCP_EFIS2_BARO, new LatchState() { LastSet = DateTime.MinValue, LastCleared = DateTime.MinValue, Source = DefaultSource } },
        { GlobalEntityEnum.E_MCP_EFIS2_MINIMUMS, new LatchState() { LastSet = DateTime.MinValue, LastCleared = DateTime.MinValue, Source = DefaultSource } }
    };
}
