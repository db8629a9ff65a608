/*
 * Builds the tables that link simulator entities to hardware and registers three devices with the
 * packet layer. The constructor fills four lookup tables. Two of them map each switch entity to
 * the input bit numbers of its positions. The other two map each indicator entity to output
 * indices, and some indicators get a second index in a secondary or tertiary table. Only once all
 * tables are filled does the constructor hand handlers to PacketIO. The two overhead boards are
 * served by their own EntityDataChannel instances, and the interface box is served by this class's
 * SendCommand and ApplyCommand.
 */
namespace FlightSimBridge {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Entity = ObdeTro.GlobalEntityEnum;

    internal partial class EntityBridge : IPanelDevice, IEntityListener {
        /// <summary>
        /// A tree node with fixed text that is created together with the bridge. Nothing shown here
        /// attaches it to a tree.
        /// </summary>
        private TreeNode driverNode = new TreeNode("Cymelor driver available");
        /// <summary>
        /// Starts at DateTime.MinValue, which is earlier than any real timestamp, so the first real
        /// update time always compares as later.
        /// </summary>
        private DateTime lastUpdate = DateTime.MinValue;
        /// <summary>
        /// One channel object per overhead board. The constructor passes its ProcessCommand and
        /// OnCommand to PacketIO, so everything for that board goes through this instance. The
        /// numeric arguments are passed as they stand.
        /// </summary>
        private EntityDataChannel forwardOverheadZone = new EntityDataChannel("Forward overhead", 40, 14, 38);
        private EntityDataChannel aftOverheadZone = new EntityDataChannel("Aft overhead", 19, 7, 19);
        private Dictionary<PacketIO.PacketWriter, EntityCallHandler> switchStates = new Dictionary<PacketIO.PacketWriter, EntityCallHandler>();

        // Switch positions to input bit numbers on the overhead boards (-1: position has no contact)
        private Dictionary<Entity, int[]> overheadBitMap = new Dictionary<Entity, int[]>();
        // Switch positions to input bit numbers on the interface box
        private Dictionary<Entity, int[]> panelBitMap = new Dictionary<Entity, int[]>();

        /// <summary>
        /// Overhead indicator entity to output index. Every key in secondaryIndexMap and
        /// tertiaryIndexMap also has an entry here, so those tables only ever add a second index to
        /// an indicator that already has one here.
        /// </summary>
        private Dictionary<Entity, int> primaryIndexMap = new Dictionary<Entity, int>();
        /// <summary>
        /// Indicator entity to output index, filled only by MapPanelIndicators.
        /// </summary>
        private Dictionary<Entity, int> ledIndexMap = new Dictionary<Entity, int>();
        /// <summary>
        /// Extra index for a few indicators, filled in MapOverheadIndicators. No entity that
        /// appears here also appears in tertiaryIndexMap.
        /// </summary>
        private Dictionary<Entity, int> secondaryIndexMap = new Dictionary<Entity, int>();
        private Dictionary<Entity, int> tertiaryIndexMap = new Dictionary<Entity, int>();

        /// <summary>
        /// Each of the four knobs gets a separate KnobTiming from its own CreateKnobTiming call, so
        /// timing updates for one knob never touch another. This collection initializer calls Add,
        /// which throws on a duplicate key, unlike the indexer assignments used in the Map methods.
        /// </summary>
        private Dictionary<Entity, KnobTiming> knobStates = new Dictionary<Entity, KnobTiming>() {
            { Entity.E_MCP_EFIS1_BARO, CreateKnobTiming() },
            { Entity.E_MCP_EFIS1_MINIMUMS, CreateKnobTiming() },
            { Entity.E_MCP_EFIS2_BARO, CreateKnobTiming() },
            { Entity.E_MCP_EFIS2_MINIMUMS, CreateKnobTiming() }
        };

        /// <summary>
        /// The order matters: the maps are filled before any handler is handed to PacketIO, so the
        /// tables are complete by the time the packet layer holds the handlers.
        /// </summary>
        public EntityBridge() {
            MapOverheadSwitches();
            MapPanelSwitches();
            MapOverheadIndicators();
            MapPanelIndicators();

            flags = PacketIO.Instance;
            // All three registrations use the same vendor string and differ only in the product
            // string. That product string is what separates the forward board, the aft board and
            // the interface box.
            flags.RegisterDevice("CymeLor FWD OH", "vid_0483", "pid_5750", new PacketIO.ReportHandler(forwardOverheadZone.ProcessCommand), new PacketIO.CommandHandler(forwardOverheadZone.OnCommand));
            flags.RegisterDevice("CymeLor AFT OH", "vid_0483", "pid_5752", new PacketIO.ReportHandler(aftOverheadZone.ProcessCommand), new PacketIO.CommandHandler(aftOverheadZone.OnCommand));
            // Unlike the overhead boards, the interface box is bound to this class's own
            // SendCommand and ApplyCommand, which read panelBitMap and ledIndexMap rather than the
            // channel objects.
            flags.RegisterDevice("CymeLor Simbox", "vid_0483", "pid_5753", new PacketIO.ReportHandler(SendCommand), new PacketIO.CommandHandler(ApplyCommand));
        }

        /// <summary>
        /// Both timestamps start at DateTime.MinValue, earlier than any real time, and the step
        /// rate starts at DefaultRate. A fresh object is returned on every call, so no two knobs
        /// share state.
        /// </summary>
        private static KnobTiming CreateKnobTiming() {
            return new KnobTiming() {
                LastIncrease = DateTime.MinValue,
                LastDecrease = DateTime.MinValue,
                Rate = DefaultRate
            };
        }

        /// <summary>
        /// Each array index is a switch position and each value is the input bit for that position,
        /// so the array length is the switch's number of positions. Entries use the indexer, so
        /// assigning the same key again would silently replace the earlier array instead of
        /// throwing.
        /// </summary>
        private void MapOverheadSwitches() {
            var map = overheadBitMap;
            // Two-position switch: position 0 reads bit 13 and position 1 reads bit 7. Bit numbers
            // on these boards are not in position order.
            map[Entity.S_OH_ENGINE_AI1] = new[] { 13, 7 };
            map[Entity.S_OH_PROBE_HEAT_B] = new[] { 19, 5 };
            map[Entity.S_OH_WAI] = new[] { 27, 17 };
            map[Entity.S_OH_TAT_TEST] = new[] { 40, 46 };
            map[Entity.S_OH_ENGINE_AI2] = new[] { 31, 25 };
            // Seven positions, one contact each: position 0 is bit 39 and position 6 is bit 35.
            map[Entity.S_OH_AIR_TEMP_SELECTOR] = new[] { 39, 45, 47, 41, 43, 33, 35 };
            map[Entity.S_OH_TRIMAIR] = new[] { 51, 37 };
            map[Entity.S_OH_WINDOW_HEAT_SL] = new[] { 59, 49 };
            map[Entity.S_OH_WINDOW_HEAT_FL] = new[] { 16, 26 };
            // Three positions where position 0 has no contact (-1), position 1 is bit 18 and
            // position 2 is bit 4.
            map[Entity.S_OH_WINDOW_HEAT_TEST] = new[] { -1, 18, 4 };
            map[Entity.S_OH_WINDOW_HEAT_FR] = new[] { 12, 6 };
            map[Entity.S_OH_WINDOW_HEAT_SR] = new[] { 8, 14 };
            map[Entity.S_OH_PROBE_HEAT_A] = new[] { 0, 10 };
            map[Entity.S_OH_RECIRC_L] = new[] { 56, 62 };
            map[Entity.S_OH_OUTFLOW_VALVE] = new[] { -1, 68, 70 };
            map[Entity.S_OH_PRESS_MODE] = new[] { 83, 81, 91 };
            // Here the middle position is the one without a contact. The -1 can sit in any slot,
            // such as the last slot of S_OH_DISPLAY_SOURCE.
            map[Entity.S_OH_PACK_R] = new[] { 101, -1, 103 };
            map[Entity.S_OH_RECIRC_R] = new[] { 100, 111 };
            map[Entity.S_OH_BLEED_OVT_TEST] = new[] { 102, 96 };
            map[Entity.S_OH_PACK_L] = new[] { 104, -1, 98 };
            map[Entity.S_OH_PNEUMATIC_ISOLATION] = new[] { -1, 84, 106 };
            map[Entity.S_OH_TRIP_RESET] = new[] { 86, 92 };
            map[Entity.S_OH_BLEED_L] = new[] { 88, 94 };
            map[Entity.S_OH_BLEED_R] = new[] { 80, 90 };
            map[Entity.S_OH_BLEED_APU] = new[] { 69, 82 };
            map[Entity.S_OH_ELEC_HYD_PUMP_2] = new[] { 73, 79 };
            map[Entity.S_OH_ELEC_HYD_PUMP_1] = new[] { 65, 75 };
            map[Entity.S_OH_ENG_HYD_PUMP_L] = new[] { 71, 77 };
            map[Entity.S_OH_ENG_HYD_PUMP_R] = new[] { 53, 67 };
            map[Entity.S_OH_ALT_HORN_CUTOUT] = new[] { 57, 63 };
            // Bit numbers on the overhead boards go well past a single byte's range, up to 303 for
            // S_OH_ELEC_AC, so any code indexing into the input data must allow for that range.
            map[Entity.S_OH_IRS_SEL] = new[] { -1, 254, 252 };
            map[Entity.S_OH_FMC] = new[] { -1, 266, 264 };
            map[Entity.S_OH_VHF_NAV] = new[] { -1, 246, 244 };
            map[Entity.S_OH_DISPLAY_SOURCE] = new[] { 282, 280, -1 };
            map[Entity.S_OH_DISP_PAN] = new[] { -1, 274, 272 };
            map[Entity.S_OH_ELEC_MAINT] = new[] { 278, -1 };
            // Largest table in this map, with eight positions and a contact on every one.
            map[Entity.S_OH_ELEC_DC] = new[] { 294, 288, 290, 296, 298, 284, 286, 276 };
            map[Entity.S_OH_ELEC_AC] = new[] { 289, 295, 293, 303, 301, 300, 302 };
            map[Entity.S_OH_BATTERY] = new[] { 297, 291 };
            map[Entity.S_OH_GALLEY] = new[] { 285, 299 };
            map[Entity.S_OH_IFE] = new[] { 11, 3 };
            map[Entity.S_OH_STANDBY_POWER] = new[] { 277, -1, 287 };
            map[Entity.S_OH_DISCONNECT1] = new[] { 273, 279 };
            map[Entity.S_OH_DISCONNECT2] = new[] { 281, 275 };
            map[Entity.S_OH_FLT_CTRL_A] = new[] { -1, 269, 283 };
            map[Entity.S_OH_FLT_CTRL_B] = new[] { -1, 261, 271 };
            map[Entity.S_OH_ALT_FLAPS] = new[] { 257, 263 };
            map[Entity.S_OH_ALT_FLAP_CTRL] = new[] { -1, 265, 259 };
            map[Entity.S_OH_SPOILER_A] = new[] { 253, 267 };
            map[Entity.S_OH_SPOILER_B] = new[] { 245, 255 };
            map[Entity.S_OH_YAW_DAMPER] = new[] { 251, 247 };
            map[Entity.S_OH_EQUIP_COOLING_SUPPLY] = new[] { 165, 167 };
            map[Entity.S_OH_EQUIP_COOLING_EXHAUST] = new[] { 173, 175 };
            map[Entity.S_OH_EMERG_EXIT_LIGHTS] = new[] { 185, -1, 187 };
            map[Entity.S_OH_NO_SMOKING] = new[] { 179, -1, 177 };
            map[Entity.S_OH_SEATBELT] = new[] { 181, -1, 183 };
            map[Entity.S_OH_ATTEND] = new[] { 189, 191 };
            map[Entity.S_OH_GROUND_CALL] = new[] { 201, 203 };
            map[Entity.S_OH_CROSSFEED] = new[] { 193, 195 };
            map[Entity.S_OH_FUEL_PUMP_RA] = new[] { 221, 223 };
            map[Entity.S_OH_FUEL_PUMP_RF] = new[] { 209, 211 };
            map[Entity.S_OH_FUEL_PUMP_CL] = new[] { 197, 199 };
            map[Entity.S_OH_FUEL_PUMP_CR] = new[] { 205, 207 };
            map[Entity.S_OH_FUEL_PUMP_LA] = new[] { 213, 215 };
            map[Entity.S_OH_FUEL_PUMP_LF] = new[] { 217, 219 };
            map[Entity.S_OH_GROUND_POWER] = new[] { 220, -1, 222 };
            map[Entity.S_OH_BUS_TRANSFER] = new[] { 214, 212 };
            map[Entity.S_OH_SOURCE_GEN1] = new[] { -1, 210, 208 };
            map[Entity.S_OH_SOURCE_GEN2] = new[] { -1, 198, 196 };
            map[Entity.S_OH_SOURCE_APU1] = new[] { -1, 218, 216 };
            map[Entity.S_OH_SOURCE_APU2] = new[] { -1, 206, 204 };
            map[Entity.S_OH_WIPER_L] = new[] { 182, 180, 190, 188 };
            map[Entity.S_OH_WIPER_R] = new[] { 166, 164, 174, 172 };
            map[Entity.S_OH_LIGHT_WING] = new[] { 109, 110 };
            map[Entity.S_OH_LIGHT_WHEEL_WELL] = new[] { 123, 108 };
            map[Entity.S_OH_LIGHT_MAIN_FIXED1] = new[] { 127, 117 };
            map[Entity.S_OH_LIGHT_MAIN_FIXED2] = new[] { 139, 125 };
            map[Entity.S_OH_LIGHT_MAIN_RET1] = new[] { 115, 121 };
            map[Entity.S_OH_LIGHT_MAIN_RET2] = new[] { 119, 113 };
            map[Entity.S_OH_LIGHT_RWY1] = new[] { 131, 137 };
            map[Entity.S_OH_LIGHT_RWY2] = new[] { 135, 129 };
            map[Entity.S_OH_LIGHT_TAXI] = new[] { 143, 133 };
            map[Entity.S_OH_APU] = new[] { 147, -1, 141 };
            map[Entity.S_OH_ENG_START_L] = new[] { 152, 154, 158, 156 };
            map[Entity.S_OH_ENG_START_R] = new[] { 136, 138, 130, 128 };
            map[Entity.S_OH_IGNITION_SELECT] = new[] { -1, 124, 126 };
            map[Entity.S_OH_LIGHT_LOGO] = new[] { 118, 116 };
            map[Entity.S_OH_LIGHT_STROBE_STEADY] = new[] { 112, -1, 114 };
            map[Entity.S_OH_LIGHT_ANTI_COLLISION] = new[] { 122, 120 };
        }

        /// <summary>
        /// Same layout as MapOverheadSwitches: array index is the position and the value is the
        /// input bit, here on the interface box. Bit numbers in this map run from 0 to 147.
        /// </summary>
        private void MapPanelSwitches() {
            var map = panelBitMap;
            // Three positions with no contact for the middle one: position 0 is bit 0 and position
            // 2 is bit 1.
            map[Entity.S_OH_LIGHT_DOME] = new[] { 0, -1, 1 };
            map[Entity.S_OH_STALL_TEST_1] = new[] { 2, 3 };
            map[Entity.S_OH_ELT] = new[] { 4, 5 };
            map[Entity.S_OH_STALL_TEST_2] = new[] { 13, 12 };
            // Only position 1 has a contact (bit 16); position 0 has none.
            map[Entity.S_OH_LEDEVICES_TEST] = new[] { -1, 16 };
            // Four positions on bits 25, 27, 26 and 24, so position order does not follow bit
            // order.
            map[Entity.S_OH_IRS_SEL_L] = new[] { 25, 27, 26, 24 };
            map[Entity.S_OH_IRS_SEL_R] = new[] { 29, 31, 30, 28 };
            map[Entity.S_OH_IRS_SYS_DISP] = new[] { 35, 34 };
            // Five positions: position 0 is bit 51 and position 4 is bit 42.
            map[Entity.S_OH_IRS_DISP_SEL] = new[] { 51, 58, 50, 43, 42 };
            map[Entity.S_OH_PASS_OXY] = new[] { 65, 64 };
            map[Entity.S_OH_EEC1] = new[] { -1, 72 };
            map[Entity.S_OH_EEC2] = new[] { -1, 79 };
            map[Entity.S_OH_FLIGHT_REC] = new[] { 145, 144 };
            map[Entity.S_OH_MACH_WARNING_TEST_1] = new[] { -1, 146 };
            map[Entity.S_OH_MACH_WARNING_TEST_2] = new[] { -1, 147 };
            // Each IRS key is entered as a two-position switch with one bit per position. For
            // example, CLR has position 0 on bit 33 and position 1 on bit 32.
            map[Entity.S_OH_IRS_KEY_CLR] = new[] { 33, 32 };
            map[Entity.S_OH_IRS_KEY_ENT] = new[] { 36, 37 };
            map[Entity.S_OH_IRS_KEY_0] = new[] { 38, 39 };
            map[Entity.S_OH_IRS_KEY_9] = new[] { 41, 40 };
            map[Entity.S_OH_IRS_KEY_7] = new[] { 44, 45 };
            map[Entity.S_OH_IRS_KEY_8] = new[] { 46, 47 };
            map[Entity.S_OH_IRS_KEY_6] = new[] { 49, 48 };
            map[Entity.S_OH_IRS_KEY_4] = new[] { 52, 53 };
            map[Entity.S_OH_IRS_KEY_5] = new[] { 54, 55 };
            map[Entity.S_OH_IRS_KEY_3] = new[] { 57, 56 };
            map[Entity.S_OH_IRS_KEY_1] = new[] { 60, 61 };
            map[Entity.S_OH_IRS_KEY_2] = new[] { 62, 63 };
            // Three positions, each with its own contact (bits 89, 88 and 90).
            map[Entity.S_ASP3_SIGNAL_FILTER] = new[] { 89, 88, 90 };
            map[Entity.S_ASP3_ADF_2_REC_LATCH] = new[] { 92, 91 };
            map[Entity.S_ASP3_ADF_1_REC_LATCH] = new[] { 97, 96 };
            map[Entity.S_ASP3_NAV_2_REC_LATCH] = new[] { 101, 100 };
            map[Entity.S_ASP3_VHF_2_REC_LATCH] = new[] { 105, 104 };
            map[Entity.S_ASP3_NAV_1_REC_LATCH] = new[] { 107, 106 };
            map[Entity.S_ASP3_VHF_1_REC_LATCH] = new[] { 112, 113 };
            map[Entity.S_ASP3_VHF_1_SEND] = new[] { 118, 119 };
            map[Entity.S_ASP3_VHF_2_SEND] = new[] { 124, 125 };
            map[Entity.S_ASP3_VHF_3_SEND] = new[] { 126, 127 };
            map[Entity.S_ASP3_HF_1_SEND] = new[] { 134, 135 };
            map[Entity.S_ASP3_HF_2_SEND] = new[] { 140, 141 };
            map[Entity.S_ASP3_HF_1_REC_LATCH] = new[] { 94, 93 };
            map[Entity.S_ASP3_HF_2_REC_LATCH] = new[] { 128, 129 };
        }

        /// <summary>
        /// Fills one index per overhead indicator in primaryIndexMap. Nine indicators also get an
        /// index in secondaryIndexMap and eight in tertiaryIndexMap. Because indexer assignment is
        /// used, a second assignment to the same key would replace the first.
        /// </summary>
        private void MapOverheadIndicators() {
            var primary = primaryIndexMap;
            var secondary = secondaryIndexMap;
            var tertiary = tertiaryIndexMap;

            // Indices are not grouped by name, so every lookup must go through the map. For
            // example, the four window heat overtemperature indicators take 4 to 7, while the
            // window heat indicators take 15, 2, 1 and 0.
            primary[Entity.I_OH_WINDOW_HEAT_OVT_SL] = 4;
            primary[Entity.I_OH_WINDOW_HEAT_OVT_FL] = 5;
            primary[Entity.I_OH_WINDOW_HEAT_OVT_FR] = 6;
            primary[Entity.I_OH_WINDOW_HEAT_OVT_SR] = 7;
            primary[Entity.I_OH_WINDOW_HEAT_SL] = 15;
            primary[Entity.I_OH_WINDOW_HEAT_FL] = 2;
            primary[Entity.I_OH_WINDOW_HEAT_FR] = 1;
            primary[Entity.I_OH_WINDOW_HEAT_SR] = 0;
            primary[Entity.I_OH_CAPT_PITOT] = 13;
            primary[Entity.I_OH_ELEV_PITOT1] = 8;
            primary[Entity.I_OH_ALPHA_VANE1] = 10;
            primary[Entity.I_OH_TEMP_PROBE] = 20;
            primary[Entity.I_OH_CO_PITOT] = 22;
            primary[Entity.I_OH_ELEV_PITOT2] = 19;
            primary[Entity.I_OH_ALPHA_VANE2] = 17;
            primary[Entity.I_OH_AUX_PITOT] = 31;
            primary[Entity.I_OH_ZONE_TEMP_AFT] = 29;
            primary[Entity.I_OH_ZONE_TEMP_FWD] = 24;
            primary[Entity.I_OH_ZONE_TEMP_CONT] = 28;
            primary[Entity.I_OH_COWL_AI_R] = 30;
            primary[Entity.I_OH_COWL_AI_L] = 16;
            primary[Entity.I_OH_WAI_VALVE_L] = 11;
            // This indicator has two indices, 11 in the primary table and 21 in the secondary
            // table.
            secondary[Entity.I_OH_WAI_VALVE_L] = 21;
            primary[Entity.I_OH_WAI_VALVE_R] = 23;
            secondary[Entity.I_OH_WAI_VALVE_R] = 18;
            primary[Entity.I_OH_COWL_VALVE_L] = 9;
            secondary[Entity.I_OH_COWL_VALVE_L] = 12;
            primary[Entity.I_OH_COWL_VALVE_R] = 14;
            secondary[Entity.I_OH_COWL_VALVE_R] = 3;
            primary[Entity.I_OH_ELEC_HYD_PUMP_OVHT_1] = 40;
            primary[Entity.I_OH_ELEC_HYD_PUMP_OVHT_2] = 41;
            primary[Entity.I_OH_ENG_HYD_PUMP_L] = 53;
            primary[Entity.I_OH_ENG_HYD_PUMP_R] = 42;
            primary[Entity.I_OH_ELEC_HYD_PUMP_1] = 43;
            primary[Entity.I_OH_ELEC_HYD_PUMP_2] = 52;
            primary[Entity.I_OH_DOOR_FWD_ENTRY] = 54;
            primary[Entity.I_OH_DOOR_FWD_SERVICE] = 55;
            primary[Entity.I_OH_DOOR_LEFT_FWD_OVERWING] = 51;
            primary[Entity.I_OH_DOOR_RIGHT_FWD_OVERWING] = 50;
            primary[Entity.I_OH_DOOR_FWD_CARGO] = 48;
            primary[Entity.I_OH_DOOR_EQUIP] = 61;
            primary[Entity.I_OH_DOOR_LEFT_AFT_OVERWING] = 63;
            primary[Entity.I_OH_DOOR_RIGHT_AFT_OVERWING] = 58;
            primary[Entity.I_OH_DOOR_AFT_CARGO] = 56;
            primary[Entity.I_OH_DOOR_AFT_ENTRY] = 70;
            primary[Entity.I_OH_DOOR_AFT_SERVICE] = 68;
            primary[Entity.I_OH_DOOR_AIRSTAIRS] = 25;
            primary[Entity.I_OH_PACK_L] = 65;
            primary[Entity.I_OH_PACK_R] = 66;
            primary[Entity.I_OH_WINGBODY_OVT_L] = 64;
            primary[Entity.I_OH_WINGBODY_OVT_R] = 69;
            primary[Entity.I_OH_BLEED_TRIP_L] = 71;
            primary[Entity.I_OH_BLEED_TRIP_R] = 57;
            primary[Entity.I_OH_PRES_AUTO_FAIL] = 59;
            primary[Entity.I_OH_PRES_OFFSCHED] = 62;
            primary[Entity.I_OH_PRES_MANUAL] = 49;
            primary[Entity.I_OH_PRES_ALTN] = 60;
            primary[Entity.I_OH_RAMDOOR_L] = 26;
            // This indicator uses the tertiary table rather than the secondary one: primary 26,
            // tertiary 33.
            tertiary[Entity.I_OH_RAMDOOR_L] = 33;
            primary[Entity.I_OH_RAMDOOR_R] = 27;
            tertiary[Entity.I_OH_RAMDOOR_R] = 32;
            primary[Entity.I_OH_DUALBLEED] = 36;
            primary[Entity.I_OH_HYD_STBY_LOW_QUANT] = 116;
            primary[Entity.I_OH_STDBY_RUD_ON] = 117;
            primary[Entity.I_OH_HYD_STBY_LOW_PRESS] = 118;
            primary[Entity.I_OH_FLT_CTRL_LOW_PRESS_A] = 119;
            primary[Entity.I_OH_FLT_CTRL_LOW_PRESS_B] = 115;
            primary[Entity.I_OH_YAW_DAMPER] = 114;
            primary[Entity.I_OH_FEEL_DIFF_PRESS] = 113;
            primary[Entity.I_OH_SPEED_TRIM] = 112;
            primary[Entity.I_OH_MACH_TRIM] = 124;
            primary[Entity.I_OH_AUTO_SLAT] = 125;
            primary[Entity.I_OH_BATT_DISCHARGE] = 126;
            primary[Entity.I_OH_TR_UNIT] = 127;
            primary[Entity.I_OH_ELEC] = 123;
            primary[Entity.I_OH_DRIVE2] = 122;
            primary[Entity.I_OH_DRIVE1] = 121;
            primary[Entity.I_OH_STDBY_POWER_OFF] = 120;
            primary[Entity.I_OH_FILTER_BYPASS1] = 78;
            primary[Entity.I_OH_FILTER_BYPASS2] = 76;
            primary[Entity.I_OH_FUEL_PUMP_CL] = 73;
            primary[Entity.I_OH_FUEL_PUMP_CR] = 75;
            primary[Entity.I_OH_FUEL_PUMP_LA] = 85;
            primary[Entity.I_OH_FUEL_PUMP_LF] = 87;
            primary[Entity.I_OH_FUEL_PUMP_RA] = 80;
            primary[Entity.I_OH_FUEL_PUMP_RF] = 82;
            primary[Entity.I_OH_TRANS_OFF1] = 94;
            primary[Entity.I_OH_TRANS_OFF2] = 92;
            primary[Entity.I_OH_SOURCE_OFF1] = 89;
            primary[Entity.I_OH_SOURCE_OFF2] = 91;
            primary[Entity.I_OH_APU_LOW_OIL_PRESSURE] = 100;
            primary[Entity.I_OH_APU_FAULT] = 102;
            primary[Entity.I_OH_APU_OVERSPEED] = 99;
            primary[Entity.I_OH_EQUIP_COOLING_SUPPLY] = 96;
            primary[Entity.I_OH_EQUIP_COOLING_EXHAUST] = 97;
            primary[Entity.I_OH_EMERG_EXIT_LIGHTS] = 98;
            primary[Entity.I_OH_LAV_SMOKE] = 103;
            primary[Entity.I_OH_ENG_VALVE_CLOSED_L] = 101;
            secondary[Entity.I_OH_ENG_VALVE_CLOSED_L] = 90;
            primary[Entity.I_OH_ENG_VALVE_CLOSED_R] = 88;
            secondary[Entity.I_OH_ENG_VALVE_CLOSED_R] = 93;
            primary[Entity.I_OH_SPAR_VALVE_CLOSED_L] = 95;
            secondary[Entity.I_OH_SPAR_VALVE_CLOSED_L] = 81;
            primary[Entity.I_OH_SPAR_VALVE_CLOSED_R] = 83;
            secondary[Entity.I_OH_SPAR_VALVE_CLOSED_R] = 86;
            primary[Entity.I_OH_CROSSFEED] = 84;
            secondary[Entity.I_OH_CROSSFEED] = 74;
            primary[Entity.I_OH_GROUND_POWER_AVAILABLE] = 72;
            tertiary[Entity.I_OH_GROUND_POWER_AVAILABLE] = 77;
            // Both primary assignments come before both tertiary ones. Since each write goes to
            // its own key, the order makes no difference to the result.
            primary[Entity.I_OH_GEN_BUS_OFF1] = 79;
            primary[Entity.I_OH_GEN_BUS_OFF2] = 109;
            tertiary[Entity.I_OH_GEN_BUS_OFF1] = 67;
            tertiary[Entity.I_OH_GEN_BUS_OFF2] = 111;
            primary[Entity.I_OH_CALL] = 108;
            tertiary[Entity.I_OH_CALL] = 110;
            primary[Entity.I_OH_APU_MAINT] = 107;
            tertiary[Entity.I_OH_APU_MAINT] = 105;
            primary[Entity.I_OH_APU_GEN_OFF] = 104;
            tertiary[Entity.I_OH_APU_GEN_OFF] = 106;
        }

        /// <summary>
        /// Maps each indicator to one index in ledIndexMap, with no secondary or tertiary entries.
        /// Indices run from 0 to 120 with gaps; for example, nothing is assigned between 5 and 15.
        /// </summary>
        private void MapPanelIndicators() {
            var map = ledIndexMap;
            map[Entity.I_OH_ELT] = 0;
            map[Entity.I_OH_GEAR_LEFT_DOWN] = 1;
            map[Entity.I_OH_GEAR_RIGHT_DOWN] = 2;
            map[Entity.I_OH_GEAR_NOSE_DOWN] = 3;
            map[Entity.I_OH_PSEU] = 4;
            map[Entity.I_OH_LEDEVICES_FULLEXT_SLAT1] = 16;
            map[Entity.I_OH_LEDEVICES_FULLEXT_SLAT2] = 17;
            map[Entity.I_OH_LEDEVICES_FULLEXT_SLAT3] = 18;
            map[Entity.I_OH_LEDEVICES_FULLEXT_SLAT4] = 19;
            map[Entity.I_OH_LEDEVICES_EXT_SLAT1] = 20;
            map[Entity.I_OH_LEDEVICES_EXT_SLAT2] = 21;
            map[Entity.I_OH_LEDEVICES_EXT_SLAT3] = 22;
            map[Entity.I_OH_LEDEVICES_EXT_SLAT4] = 23;
            map[Entity.I_OH_LEDEVICES_TRANS_SLAT1] = 24;
            map[Entity.I_OH_LEDEVICES_TRANS_SLAT2] = 25;
            map[Entity.I_OH_LEDEVICES_TRANS_SLAT3] = 26;
            map[Entity.I_OH_LEDEVICES_TRANS_SLAT4] = 27;
            map[Entity.I_OH_LEDEVICES_TRANS_FLAP1] = 28;
            map[Entity.I_OH_LEDEVICES_TRANS_FLAP2] = 29;
            map[Entity.I_OH_LEDEVICES_EXT_FLAP1] = 30;
            map[Entity.I_OH_LEDEVICES_EXT_FLAP2] = 31;
            map[Entity.I_OH_LEDEVICES_EXT_FLAP3] = 32;
            map[Entity.I_OH_LEDEVICES_EXT_FLAP4] = 33;
            map[Entity.I_OH_LEDEVICES_TRANS_FLAP3] = 34;
            map[Entity.I_OH_LEDEVICES_TRANS_FLAP4] = 35;
            map[Entity.I_OH_LEDEVICES_TRANS_SLAT5] = 36;
            map[Entity.I_OH_LEDEVICES_TRANS_SLAT6] = 37;
            map[Entity.I_OH_LEDEVICES_TRANS_SLAT7] = 38;
            map[Entity.I_OH_LEDEVICES_TRANS_SLAT8] = 39;
            map[Entity.I_OH_LEDEVICES_EXT_SLAT5] = 40;
            map[Entity.I_OH_LEDEVICES_EXT_SLAT6] = 41;
            map[Entity.I_OH_LEDEVICES_EXT_SLAT7] = 42;
            map[Entity.I_OH_LEDEVICES_EXT_SLAT8] = 43;
            map[Entity.I_OH_LEDEVICES_FULLEXT_SLAT5] = 44;
            map[Entity.I_OH_LEDEVICES_FULLEXT_SLAT6] = 45;
            map[Entity.I_OH_LEDEVICES_FULLEXT_SLAT7] = 46;
            map[Entity.I_OH_LEDEVICES_FULLEXT_SLAT8] = 47;
            map[Entity.I_OH_IRS_DCFAIL_L] = 48;
            map[Entity.I_OH_IRS_FAULT_L] = 49;
            map[Entity.I_OH_IRS_ALIGN_L] = 50;
            map[Entity.I_OH_IRS_ONDC_L] = 51;
            map[Entity.I_OH_GPS] = 52;
            map[Entity.I_OH_IRS_ALIGN_R] = 60;
            map[Entity.I_OH_IRS_ONDC_R] = 61;
            map[Entity.I_OH_IRS_DCFAIL_R] = 62;
            map[Entity.I_OH_IRS_FAULT_R] = 63;
            // The IRS dot indices do not follow name order: DOT1 is 65, DOT2 is 66 and DOT3 is 64.
            // Code must look up each dot by entity, not by an offset from DOT1.
            map[Entity.I_OH_IRS_DOT1] = 65;
            map[Entity.I_OH_IRS_DOT2] = 66;
            map[Entity.I_OH_IRS_DOT3] = 64;
            map[Entity.I_OH_IRS_DOT4] = 68;
            map[Entity.I_OH_IRS_DOT5] = 69;
            map[Entity.I_OH_IRS_DOT6] = 67;
            map[Entity.I_OH_IRS_CLR_KEY] = 70;
            map[Entity.I_OH_IRS_ENT_KEY] = 71;
            map[Entity.I_OH_PASS_OXY_ON] = 72;
            map[Entity.I_OH_REVERSER2] = 80;
            map[Entity.I_OH_EEC2] = 81;
            map[Entity.I_OH_ENGINE_CONTROL2] = 82;
            map[Entity.I_OH_EEC_ALTN2] = 83;
            map[Entity.I_OH_EEC_ALTN1] = 84;
            map[Entity.I_OH_ENGINE_CONTROL1] = 85;
            map[Entity.I_OH_EEC1] = 86;
            map[Entity.I_OH_REVERSER1] = 87;
            // At 120 this is the highest index in the map, placed before the radio entries that
            // use 93 to 112.
            map[Entity.I_OH_FLIGHT_REC] = 120;
            map[Entity.I_ASP3_VHF_1_SEND] = 95;
            map[Entity.I_ASP3_VHF_2_SEND] = 93;
            map[Entity.I_ASP3_VHF_3_SEND] = 96;
            map[Entity.I_ASP3_HF_1_SEND] = 98;
            map[Entity.I_ASP3_HF_2_SEND] = 100;
            map[Entity.I_ASP3_VHF_1_REC] = 94;
            map[Entity.I_ASP3_VHF_2_REC] = 111;
            map[Entity.I_ASP3_VHF_3_REC] = 97;
            map[Entity.I_ASP3_HF_1_REC] = 108;
            map[Entity.I_ASP3_HF_2_REC] = 99;
            map[Entity.I_ASP3_MARKER_REC] = 106;
            map[Entity.I_ASP3_ADF_1_REC] = 109;
            map[Entity.I_ASP3_ADF_2_REC] = 107;
            map[Entity.I_ASP3_NAV_1_REC] = 112;
            map[Entity.I_ASP3_NAV_2_REC] = 110;
        }
    }
}
