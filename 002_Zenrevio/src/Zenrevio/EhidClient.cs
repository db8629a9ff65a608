/*
 * Bridges the program's panel entities to a device link identified by the "ehid" interface id. It
 * keeps the TCP and thread state that the link uses. The constructor stores the host and port and
 * starts RunLoop on a background thread. It can block until IsConnected turns true, then builds
 * lookup tables between numeric device ids and GlobalEntityEnum values, and last publishes itself
 * through the static Instance. Input tables (switchMap, analogMap) map ids to entities, and output
 * tables (indicatorMap, solenoidMap) map entities to ids. Small helpers read big-endian integers
 * from the reader, and most interface members return fixed values or do nothing.
 */
using BeldaLor;
using CyvoTor;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace ZenreVio
{
    internal partial class EhidClient : IPanelView, IDeviceNotifier, IHardwareProvider
    {
        /// <summary>
        /// Returned by InterfaceName and passed to the HardwareEntry built in the constructor, so
        /// both report the same id string.
        /// </summary>
        public const string InterfaceId = "ehid";
        /// <summary>
        /// Set once by the constructor from its arguments; nothing in this class changes them
        /// afterwards.
        /// </summary>
        string host;
        int port;
        /// <summary>
        /// Two background threads can exist: loopThread is created and started in the constructor,
        /// and readerThread is only declared here.
        /// </summary>
        Thread readerThread;
        Thread loopThread;
        /// <summary>
        /// The client, reader and writer are not assigned anywhere in this class, so ReadShort and
        /// ReadInt need reader to be assigned before they are called.
        /// </summary>
        TcpClient client;
        BinaryReader reader;
        BinaryWriter writer;
        /// <summary>
        /// Set as the last step of the constructor. Instance returns null until a constructor has
        /// finished, and a later construction replaces the earlier object.
        /// </summary>
        static EhidClient instance;
        /// <summary>
        /// Internal so code outside this class can change it. The IsActive method below does not
        /// read it.
        /// </summary>
        internal bool isActive = false;
        /// <summary>
        /// Backing state for the IsConnected property. The constructor sets IsConnected to false
        /// before it starts the loop thread, and its wait loop polls that property.
        /// </summary>
        bool isConnected;
        /// <summary>
        /// Internal so other code can set it. The constructor's wait loop also exits when it turns
        /// true, so a waiting constructor can return without a connection.
        /// </summary>
        internal bool stopRequested = false;
        bool started = false;
        /// <summary>
        /// Built once in the constructor with the name "EHID", the interface id and fixed arguments
        /// whose meaning belongs to CyvoTor.HardwareEntry.
        /// </summary>
        CyvoTor.HardwareEntry hardwareEntry;
        /// <summary>
        /// Holds a StatusChangedHandler and stays null until something assigns it.
        /// </summary>
        StatusChangedHandler cmv;
        /// <summary>
        /// Nullable ints, so each one stays null until it is given a value. The constructor does
        /// not touch them.
        /// </summary>
        int? cachedValue1;
        int? cachedValue2;
        int? cachedValue3;
        int? cachedValue4;
        int? cachedValue5;
        int? cachedValue6;
        int? cachedValue7;
        /// <summary>
        /// Starts as null, because no initializer or constructor step allocates it.
        /// </summary>
        int[] valueBuffer;
        /// <summary>
        /// Static accessor for the most recently constructed client. It returns null if no
        /// constructor has run to its end.
        /// </summary>
        internal static EhidClient Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return instance;
            }
        }
        /// <summary>
        /// A parameterless callback type used by the cmv field.
        /// </summary>
        public delegate void StatusChangedHandler();
        /// <summary>
        /// A Windows Forms tree node whose text starts as "Initialising". Nothing in this class
        /// changes that text.
        /// </summary>
        TreeNode statusNode = new TreeNode("Initialising");
        /// <summary>
        /// Maps a device input id to the switch entity it drives, filled in the constructor. Two
        /// different ids can map to the same entity, because only the keys must be unique.
        /// </summary>
        Dictionary<uint, GlobalEntityEnum> switchMap = new Dictionary<uint, GlobalEntityEnum>();
        /// <summary>
        /// Maps device ids to continuous-axis entities. analogValues below uses the same uint id
        /// keys and starts empty.
        /// </summary>
        Dictionary<uint, GlobalEntityEnum> analogMap = new Dictionary<uint, GlobalEntityEnum>();
        Dictionary<uint, double> analogValues = new Dictionary<uint, double>();
        /// <summary>
        /// Gives each multi-position switch entity an int array. Switches that are not listed here
        /// have no entry, so a lookup needs TryGetValue or ContainsKey to avoid
        /// KeyNotFoundException.
        /// </summary>
        Dictionary<GlobalEntityEnum, int[]> switchPositions = new Dictionary<GlobalEntityEnum, int[]>();
        /// <summary>
        /// The reverse direction of switchMap: from an entity to the device id it is sent to.
        /// indicatorMap follows the same entity-to-id pattern.
        /// </summary>
        Dictionary<GlobalEntityEnum, uint> solenoidMap = new Dictionary<GlobalEntityEnum, uint>();
        /// <summary>
        /// entityValues and lastChanged are keyed by entity and start empty. The constructor adds
        /// nothing to them.
        /// </summary>
        Dictionary<GlobalEntityEnum, int> entityValues = new Dictionary<GlobalEntityEnum, int>();
        Dictionary<GlobalEntityEnum, uint> indicatorMap = new Dictionary<GlobalEntityEnum, uint>();
        /// <summary>
        /// Keyed by a PanelArea value cast to uint. The constructor fills it with seven units, one
        /// per radio area.
        /// </summary>
        Dictionary<uint, Unit> radios = new Dictionary<uint, Unit>();
        Dictionary<GlobalEntityEnum, System.DateTime> lastChanged = new Dictionary<GlobalEntityEnum, DateTime>();
        /// <summary>
        /// The int values are used as uint dictionary keys in radios. Every member is positive, so
        /// the cast (uint)PanelArea.Nav1 keeps the value 0x30100000 unchanged.
        /// </summary>
        enum PanelArea : int
        {
            Overhead = 0x10000000,
            AftOverhead = 0x20000000,
            UpperMainMIP = 0x40000000,
            LowerMainMIP = 0x50000000,
            FirePanel = 0x30A00000,
            Nav1 = 0x30100000,
            Nav2 = 0x30500000,
            Com1 = 0x30200000,
            Com2 = 0x30600000,
            Adf1 = 0x30300000,
            Adf2 = 0x30700000,
            RudderTrim = 0x30900000,
            Xpdr = 0x30400000,
            Tiller = 0x51005401,
            Controls = 0x50E00000,
            TillerFo = 0x51205401,
        }

        /// <summary>
        /// Integer codes paired with names. Each member has a distinct value, so a received code
        /// maps back to at most one member.
        /// </summary>
        enum RequestCode : int
        {
            RegisterForInput = 257,
            DeviceChange = 385,
            RegisterForConnect = 259,
            GetAllObjects = 515,
            DeviceList = 641,
            QueryAirplane = 770,
            GetObjectValue = 3,
            SetDisplayValue = 2,
            SetObjectValue = 1,
            InputEvent = 129,
            AddVirtualObject = 1027,
        }

        /// <summary>
        /// Lists each of the 16 PanelArea members exactly once, in an order that differs from the
        /// enum declaration. Code that walks this array sees that order.
        /// </summary>
        private EhidClient.PanelArea[] panelAreas = new[]
        {
            PanelArea.Overhead, PanelArea.AftOverhead, PanelArea.UpperMainMIP,
            PanelArea.LowerMainMIP, PanelArea.FirePanel, PanelArea.Com1,
            PanelArea.Com2, PanelArea.Nav1, PanelArea.Nav2,
            PanelArea.Xpdr, PanelArea.Adf1, PanelArea.Adf2,
            PanelArea.Tiller, PanelArea.Controls, PanelArea.RudderTrim,
            PanelArea.TillerFo,
        };
        /// <summary>
        /// Fixed values set at construction. No code in this class changes them.
        /// </summary>
        int pollInterval = 100;
        int timeout = 24000;
        /// <summary>
        /// Maps uint ids to strings and starts empty. The constructor adds nothing to it.
        /// </summary>
        Dictionary<uint, string> labels = new Dictionary<uint, string>();
        /// <summary>
        /// Starts the loop thread before any lookup table is filled, so RunLoop runs at the same
        /// time as the rest of this constructor. When waitForConnection is true, the constructor
        /// returns only after IsConnected or stopRequested becomes true, and it may never return if
        /// neither happens. Instance is published only after every table has been built.
        /// </summary>
        internal EhidClient(string host, int port, bool waitForConnection)
        {
            this.host = host;
            this.port = port;
            // Goes through the property rather than the field, so anything the setter does also
            // happens before the loop thread starts.
            IsConnected = false;
            hardwareEntry = new CyvoTor.HardwareEntry("EHID", InterfaceId, "0", 0, 0, true, false, false, 1, 0);
            // A background thread does not keep the process alive, so the loop stops when the last
            // foreground thread ends.
            loopThread = new Thread(new ThreadStart(RunLoop));
            loopThread.IsBackground = true;
            loopThread.Start();
            if (waitForConnection)
            {
                // Polls every 100 ms with no upper limit. For example, if the connection comes up
                // after 350 ms, the condition is checked about four times before the loop exits.
                while (!IsConnected && !stopRequested)
                {
                    Thread.Sleep(100);
                }
            }
            // Each of the seven lookups below needs its RadioIDEnum key in RadioInfos. Each radio
            // unit gets this client, its area id as a uint and that radio's info.
            var radioInfos = Aircraft.Instance.RadioInfos;
            // Both NAV areas use LightUnit, both ADF areas use Flyer and both COM areas use
            // HeavyUnit. The transponder area uses Building.
            radios[(uint)PanelArea.Nav1] = new LightUnit(this, (uint)PanelArea.Nav1, radioInfos[RadioIDEnum.NAV1]);
            radios[(uint)PanelArea.Nav2] = new LightUnit(this, (uint)PanelArea.Nav2, radioInfos[RadioIDEnum.NAV2]);
            radios[(uint)PanelArea.Adf1] = new Flyer(this, (uint)PanelArea.Adf1, radioInfos[RadioIDEnum.ADF1]);
            radios[(uint)PanelArea.Adf2] = new Flyer(this, (uint)PanelArea.Adf2, radioInfos[RadioIDEnum.ADF2]);
            radios[(uint)PanelArea.Com1] = new HeavyUnit(this, (uint)PanelArea.Com1, radioInfos[RadioIDEnum.COM1]);
            radios[(uint)PanelArea.Com2] = new HeavyUnit(this, (uint)PanelArea.Com2, radioInfos[RadioIDEnum.COM2]);
            radios[(uint)PanelArea.Xpdr] = new Building(this, (uint)PanelArea.Xpdr, radioInfos[RadioIDEnum.XPDR]);
            // One shared array instance is assigned to S_OH_DISCONNECT1, S_OH_DISCONNECT2 and
            // S_OH_BUS_TRANSFER. Changing an element through any one of them changes it for all
            // three.
            var twoPosition = new int[] { 1, 0 };
            // Indexer assignment overwrites an existing key instead of throwing. If an id were
            // repeated, the later line would quietly win.
            switchMap[269488897] = GlobalEntityEnum.S_OH_OUTFLOW_VALVE;
            // Position arrays vary in length from 2 to 6 entries, and they are not all
            // permutations of 0..n-1. S_MIP_SPDREF, for example, holds {6, 3, 0, 1, 2, 4}.
            switchPositions[GlobalEntityEnum.S_OH_OUTFLOW_VALVE] = new int[] { 1, 0, 2 };
            switchMap[269492993] = GlobalEntityEnum.S_OH_PRESS_MODE;
            switchMap[270537217] = GlobalEntityEnum.S_OH_RECIRC_L;
            switchMap[270537218] = GlobalEntityEnum.S_OH_RECIRC_R;
            switchMap[270537222] = GlobalEntityEnum.S_OH_BLEED_L;
            switchMap[270537223] = GlobalEntityEnum.S_OH_BLEED_APU;
            switchMap[270537224] = GlobalEntityEnum.S_OH_BLEED_R;
            switchMap[270537475] = GlobalEntityEnum.S_OH_PACK_L;
            switchMap[270537476] = GlobalEntityEnum.S_OH_PNEUMATIC_ISOLATION;
            switchPositions[GlobalEntityEnum.S_OH_PNEUMATIC_ISOLATION] = new int[] { 1, 0, 2 };
            switchMap[270537477] = GlobalEntityEnum.S_OH_PACK_R;
            switchMap[270548993] = GlobalEntityEnum.S_OH_BLEED_OVT_TEST;
            switchMap[270548994] = GlobalEntityEnum.S_OH_TRIP_RESET;
            switchMap[285753345] = GlobalEntityEnum.S_OH_ALT_HORN_CUTOUT;
            switchMap[271585793] = GlobalEntityEnum.S_OH_TRIMAIR;
            switchMap[271591169] = GlobalEntityEnum.S_OH_AIR_TEMP_SELECTOR;
            switchMap[274731521] = GlobalEntityEnum.S_OH_ENG_HYD_PUMP_L;
            switchMap[274731522] = GlobalEntityEnum.S_OH_ELEC_HYD_PUMP_2;
            switchMap[274731523] = GlobalEntityEnum.S_OH_ELEC_HYD_PUMP_1;
            switchMap[274731524] = GlobalEntityEnum.S_OH_ENG_HYD_PUMP_R;
            switchMap[275780097] = GlobalEntityEnum.S_OH_WAI;
            switchMap[275780098] = GlobalEntityEnum.S_OH_ENGINE_AI1;
            switchMap[275780099] = GlobalEntityEnum.S_OH_ENGINE_AI2;
            switchMap[276828673] = GlobalEntityEnum.S_OH_WINDOW_HEAT_SL;
            switchMap[276828674] = GlobalEntityEnum.S_OH_WINDOW_HEAT_FL;
            switchMap[276828931] = GlobalEntityEnum.S_OH_WINDOW_HEAT_TEST;
            switchPositions[GlobalEntityEnum.S_OH_WINDOW_HEAT_TEST] = new int[] { 1, 0, 2 };
            switchMap[276828676] = GlobalEntityEnum.S_OH_WINDOW_HEAT_FR;
            switchMap[276828677] = GlobalEntityEnum.S_OH_WINDOW_HEAT_SR;
            switchMap[276828678] = GlobalEntityEnum.S_OH_PROBE_HEAT_A;
            switchMap[276828679] = GlobalEntityEnum.S_OH_PROBE_HEAT_B;
            switchMap[276840449] = GlobalEntityEnum.S_OH_TAT_TEST;
            switchMap[279974401] = GlobalEntityEnum.S_OH_DISCONNECT1;
            // These three entries store the same twoPosition reference, not separate copies of {1,
            // 0}.
            switchPositions[GlobalEntityEnum.S_OH_DISCONNECT1] = twoPosition;
            switchMap[279974658] = GlobalEntityEnum.S_OH_STANDBY_POWER;
            switchMap[279974403] = GlobalEntityEnum.S_OH_DISCONNECT2;
            switchPositions[GlobalEntityEnum.S_OH_DISCONNECT2] = twoPosition;
            switchMap[279974660] = GlobalEntityEnum.S_OH_GROUND_POWER;
            switchPositions[GlobalEntityEnum.S_OH_GROUND_POWER] = new int[] { 0, 1, 2 };
            switchMap[279974405] = GlobalEntityEnum.S_OH_BUS_TRANSFER;
            switchPositions[GlobalEntityEnum.S_OH_BUS_TRANSFER] = twoPosition;
            switchMap[279974662] = GlobalEntityEnum.S_OH_SOURCE_GEN1;
            switchPositions[GlobalEntityEnum.S_OH_SOURCE_GEN1] = new int[] { 1, 0, 2 };
            switchMap[279974663] = GlobalEntityEnum.S_OH_SOURCE_APU1;
            switchPositions[GlobalEntityEnum.S_OH_SOURCE_APU1] = new int[] { 1, 0, 2 };
            switchMap[279974664] = GlobalEntityEnum.S_OH_SOURCE_APU2;
            switchPositions[GlobalEntityEnum.S_OH_SOURCE_APU2] = new int[] { 1, 0, 2 };
            switchMap[279974665] = GlobalEntityEnum.S_OH_SOURCE_GEN2;
            switchPositions[GlobalEntityEnum.S_OH_SOURCE_GEN2] = new int[] { 1, 0, 2 };
            switchMap[281028609] = GlobalEntityEnum.S_OH_ELEC_DC;
            switchMap[281028354] = GlobalEntityEnum.S_OH_ELEC_AC;
            switchMap[281022977] = GlobalEntityEnum.S_OH_BATTERY;
            switchMap[281022978] = GlobalEntityEnum.S_OH_GALLEY;
            switchMap[281034753] = GlobalEntityEnum.S_OH_ELEC_MAINT;
            switchMap[282075905] = GlobalEntityEnum.S_OH_CROSSFEED;
            switchPositions[GlobalEntityEnum.S_OH_CROSSFEED] = new int[] { 1, 0, 1 };
            switchMap[282071553] = GlobalEntityEnum.S_OH_FUEL_PUMP_CL;
            switchMap[282071554] = GlobalEntityEnum.S_OH_FUEL_PUMP_CR;
            switchMap[282071555] = GlobalEntityEnum.S_OH_FUEL_PUMP_LA;
            switchMap[282071556] = GlobalEntityEnum.S_OH_FUEL_PUMP_LF;
            switchMap[282071557] = GlobalEntityEnum.S_OH_FUEL_PUMP_RF;
            switchMap[282071558] = GlobalEntityEnum.S_OH_FUEL_PUMP_RA;
            switchMap[283120386] = GlobalEntityEnum.S_OH_IRS_SEL;
            switchPositions[GlobalEntityEnum.S_OH_IRS_SEL] = new int[] { 2, 0, 1 };
            switchMap[283120385] = GlobalEntityEnum.S_OH_VHF_NAV;
            switchPositions[GlobalEntityEnum.S_OH_VHF_NAV] = new int[] { 2, 0, 1 };
            switchMap[283120387] = GlobalEntityEnum.S_OH_FMC;
            switchPositions[GlobalEntityEnum.S_OH_FMC] = new int[] { 2, 0, 1 };
            switchMap[283120388] = GlobalEntityEnum.S_OH_DISP_PAN;
            switchPositions[GlobalEntityEnum.S_OH_DISP_PAN] = new int[] { 2, 0, 1 };
            switchMap[283124481] = GlobalEntityEnum.S_OH_DISPLAY_SOURCE;
            switchPositions[GlobalEntityEnum.S_OH_DISPLAY_SOURCE] = new int[] { 1, 0, 2 };
            switchMap[286265859] = GlobalEntityEnum.S_OH_ALT_FLAPS;
            switchMap[286265861] = GlobalEntityEnum.S_OH_SPOILER_A;
            switchMap[286265862] = GlobalEntityEnum.S_OH_SPOILER_B;
            switchMap[286265863] = GlobalEntityEnum.S_OH_YAW_DAMPER;
            switchMap[286266113] = GlobalEntityEnum.S_OH_FLT_CTRL_A;
            switchPositions[GlobalEntityEnum.S_OH_FLT_CTRL_A] = new int[] { 1, 0, 2 };
            switchMap[286266114] = GlobalEntityEnum.S_OH_FLT_CTRL_B;
            switchPositions[GlobalEntityEnum.S_OH_FLT_CTRL_B] = new int[] { 1, 0, 2 };
            switchMap[286266116] = GlobalEntityEnum.S_OH_ALT_FLAP_CTRL;
            switchPositions[GlobalEntityEnum.S_OH_ALT_FLAP_CTRL] = new int[] { 1, 0, 2 };
            switchMap[288363009] = GlobalEntityEnum.S_OH_LIGHT_MAIN_RET1;
            switchMap[288363010] = GlobalEntityEnum.S_OH_LIGHT_MAIN_RET2;
            switchMap[288363011] = GlobalEntityEnum.S_OH_LIGHT_MAIN_FIXED1;
            switchMap[288363012] = GlobalEntityEnum.S_OH_LIGHT_MAIN_FIXED2;
            switchMap[288363013] = GlobalEntityEnum.S_OH_LIGHT_RWY1;
            switchMap[288363014] = GlobalEntityEnum.S_OH_LIGHT_RWY2;
            switchMap[288363015] = GlobalEntityEnum.S_OH_LIGHT_TAXI;
            switchMap[288363016] = GlobalEntityEnum.S_OH_LIGHT_LOGO;
            switchMap[288363273] = GlobalEntityEnum.S_OH_LIGHT_POSITION;
            switchPositions[GlobalEntityEnum.S_OH_LIGHT_POSITION] = new int[] { 1, 0, 1 };
            switchMap[288363018] = GlobalEntityEnum.S_OH_LIGHT_ANTI_COLLISION;
            switchMap[288363019] = GlobalEntityEnum.S_OH_LIGHT_WING;
            switchMap[288363020] = GlobalEntityEnum.S_OH_LIGHT_WHEEL_WELL;
            switchMap[289411841] = GlobalEntityEnum.S_OH_APU;
            switchMap[289416193] = GlobalEntityEnum.S_OH_ENG_START_L;
            switchPositions[GlobalEntityEnum.S_OH_ENG_START_L] = new int[] { 1, 0, 2, 3, };
            switchMap[289411842] = GlobalEntityEnum.S_OH_IGNITION_SELECT;
            switchPositions[GlobalEntityEnum.S_OH_IGNITION_SELECT] = new int[] { 2, 0, 1 };
            switchMap[289416194] = GlobalEntityEnum.S_OH_ENG_START_R;
            switchPositions[GlobalEntityEnum.S_OH_ENG_START_R] = new int[] { 1, 0, 2, 3, };
            switchMap[290460161] = GlobalEntityEnum.S_OH_EQUIP_COOLING_SUPPLY;
            switchMap[290460162] = GlobalEntityEnum.S_OH_EQUIP_COOLING_EXHAUST;
            switchMap[291508993] = GlobalEntityEnum.S_OH_EMERG_EXIT_LIGHTS;
            switchPositions[GlobalEntityEnum.S_OH_EMERG_EXIT_LIGHTS] = new int[] { 0, 1, 1 };
            switchMap[291508994] = GlobalEntityEnum.S_OH_NO_SMOKING;
            switchMap[291508995] = GlobalEntityEnum.S_OH_SEATBELT;
            switchMap[291520513] = GlobalEntityEnum.S_OH_ATTEND;
            switchMap[291520514] = GlobalEntityEnum.S_OH_SEATBELT;
            // Captain-side and first-officer-side switches of the same kind sit on separate ids
            // and map to separate entities.
            switchMap[1077952513] = GlobalEntityEnum.S_MC_ACK_CP;
            switchMap[1077952514] = GlobalEntityEnum.S_FIRE_CUTOUT_CP;
            switchMap[1077952515] = GlobalEntityEnum.S_RECALL_CP;
            switchMap[1079001089] = GlobalEntityEnum.S_MC_ACK_FO;
            switchMap[1079001090] = GlobalEntityEnum.S_FIRE_CUTOUT_FO;
            switchMap[1079001091] = GlobalEntityEnum.S_RECALL_FO;
            switchMap[1344290817] = GlobalEntityEnum.S_ASA_AP1;
            switchMap[1344290818] = GlobalEntityEnum.S_ASA_AT1;
            switchMap[1344290819] = GlobalEntityEnum.S_ASA_FMC1;
            switchMap[1344279297] = GlobalEntityEnum.S_ASA_TEST_1;
            switchPositions[GlobalEntityEnum.S_ASA_TEST_1] = new int[] { 2, 0, 1 };
            switchMap[1345339393] = GlobalEntityEnum.S_ASA_AP2;
            switchMap[1345339394] = GlobalEntityEnum.S_ASA_AT2;
            switchMap[1345339395] = GlobalEntityEnum.S_ASA_FMC2;
            switchMap[1345327873] = GlobalEntityEnum.S_ASA_TEST_2;
            switchPositions[GlobalEntityEnum.S_ASA_TEST_2] = new int[] { 2, 0, 1 };
            switchMap[815796993] = GlobalEntityEnum.S_FIRE_OVHT_DET1;
            switchPositions[GlobalEntityEnum.S_FIRE_OVHT_DET1] = new int[] { 1, 0, 2 };
            switchMap[815796995] = GlobalEntityEnum.S_FIRE_OVHT_DET2;
            switchPositions[GlobalEntityEnum.S_FIRE_OVHT_DET2] = new int[] { 1, 0, 2 };
            switchMap[815796994] = GlobalEntityEnum.S_FIRE_FAULT_TEST;
            switchPositions[GlobalEntityEnum.S_FIRE_FAULT_TEST] = new int[] { 1, 0, 2 };
            switchMap[815796996] = GlobalEntityEnum.S_FIRE_EXT_TEST;
            switchPositions[GlobalEntityEnum.S_FIRE_EXT_TEST] = new int[] { 1, 0, 2 };
            switchMap[815796742] = GlobalEntityEnum.S_FIRE_PULL1;
            switchMap[815796744] = GlobalEntityEnum.S_FIRE_PULL_APU;
            switchMap[815796746] = GlobalEntityEnum.S_FIRE_PULL2;
            switchMap[815796997] = GlobalEntityEnum.S_FIRE_HANDLE1;
            switchPositions[GlobalEntityEnum.S_FIRE_HANDLE1] = new int[] { 1, 0, 2 };
            switchMap[815796999] = GlobalEntityEnum.S_FIRE_HANDLE_APU;
            switchPositions[GlobalEntityEnum.S_FIRE_HANDLE_APU] = new int[] { 1, 0, 2 };
            switchMap[815797001] = GlobalEntityEnum.S_FIRE_HANDLE2;
            switchPositions[GlobalEntityEnum.S_FIRE_HANDLE2] = new int[] { 1, 0, 2 };
            switchMap[815808513] = GlobalEntityEnum.S_FIRE_BELL_CUTOUT;
            switchMap[1348473601] = GlobalEntityEnum.S_MIP_GEAR;
            switchPositions[GlobalEntityEnum.S_MIP_GEAR] = new int[] { 1, 0, 2 };
            switchMap[814752515] = GlobalEntityEnum.S_RUDDER_TRIM;
            switchPositions[GlobalEntityEnum.S_RUDDER_TRIM] = new int[] { 1, 0, 2 };
            switchMap[814748417] = GlobalEntityEnum.S_AILERON_TRIM;
            switchPositions[GlobalEntityEnum.S_AILERON_TRIM] = new int[] { 1, 0, 2 };
            switchMap[1349526785] = GlobalEntityEnum.S_MIP_MAIN_DU_CAPT;
            switchPositions[GlobalEntityEnum.S_MIP_MAIN_DU_CAPT] = new int[] { 1, 0, 2, 3, 4, };
            switchMap[1349526274] = GlobalEntityEnum.S_MIP_LOWER_DU_CAPT;
            switchPositions[GlobalEntityEnum.S_MIP_LOWER_DU_CAPT] = new int[] { 2, 0, 1 };
            switchMap[1349526275] = GlobalEntityEnum.S_MIP_LOWER_DU_FO;
            switchPositions[GlobalEntityEnum.S_MIP_LOWER_DU_FO] = new int[] { 1, 0, 2 };
            switchMap[1349526788] = GlobalEntityEnum.S_MIP_MAIN_DU_FO;
            switchPositions[GlobalEntityEnum.S_MIP_MAIN_DU_FO] = new int[] { 4, 3, 2, 0, 1 };
            switchMap[1349533697] = GlobalEntityEnum.S_MFD_ENG;
            switchMap[1349533698] = GlobalEntityEnum.S_MFD_SYS;
            switchMap[1350582273] = GlobalEntityEnum.S_GPWS_SYS_TEST;
            switchMap[1350570497] = GlobalEntityEnum.S_GPWS_FLAP_INHIBIT;
            switchMap[1350570498] = GlobalEntityEnum.S_GPWS_GEAR_INHIBIT;
            switchMap[1350570499] = GlobalEntityEnum.S_GPWS_TERRAIN_INHIBIT;
            switchMap[1343235587] = GlobalEntityEnum.S_MIP_AUTOBRAKE;
            switchPositions[GlobalEntityEnum.S_MIP_AUTOBRAKE] = new int[] { 1, 0, 2, 3, 4, 5 };
            switchMap[1343230721] = GlobalEntityEnum.S_MIP_FUELFLOW;
            switchPositions[GlobalEntityEnum.S_MIP_FUELFLOW] = new int[] { 1, 0, 2 };
            switchMap[1343235073] = GlobalEntityEnum.S_MIP_N1_SET;
            switchPositions[GlobalEntityEnum.S_MIP_N1_SET] = new int[] { 2, 1, 0, 3, };
            switchMap[1343235842] = GlobalEntityEnum.S_MIP_SPDREF;
            // Six entries whose values skip 5, so the array cannot be treated as a permutation of
            // its own indices.
            switchPositions[GlobalEntityEnum.S_MIP_SPDREF] = new int[] { 6, 3, 0, 1, 2, 4 };
            switchMap[1351619329] = GlobalEntityEnum.S_MIP_LIGHTTEST;
            switchPositions[GlobalEntityEnum.S_MIP_LIGHTTEST] = new int[] { 1, 0, 2 };
            switchMap[809510401] = GlobalEntityEnum.S_XPDR_MODE;
            switchPositions[GlobalEntityEnum.S_XPDR_MODE] = new int[] { 5, 0, 2, 3, 4 };
            switchMap[809517057] = GlobalEntityEnum.S_XPDR_IDENT;
            switchMap[809505538] = GlobalEntityEnum.S_TCAS_VERT_RANGE;
            switchPositions[GlobalEntityEnum.S_TCAS_VERT_RANGE] = new int[] { 2, 0, 1 };
            switchMap[809509890] = GlobalEntityEnum.S_TCAS_HOR_RANGE;
            switchPositions[GlobalEntityEnum.S_TCAS_HOR_RANGE] = new int[] { 1, 2, 3, 0 };
            switchMap[809505281] = GlobalEntityEnum.S_XPDR_SELECTOR;
            switchPositions[GlobalEntityEnum.S_XPDR_SELECTOR] = new int[] { 1, 0 };
            switchMap[808460801] = GlobalEntityEnum.S_RADIO_ADF1_MODE;
            switchPositions[GlobalEntityEnum.S_RADIO_ADF1_MODE] = new int[] { 1, 0 };
            switchMap[812655105] = GlobalEntityEnum.S_RADIO_ADF2_MODE;
            switchPositions[GlobalEntityEnum.S_RADIO_ADF2_MODE] = new int[] { 1, 0 };
            switchMap[547373057] = GlobalEntityEnum.S_OH_MACH_WARNING_TEST_1;
            switchMap[547373058] = GlobalEntityEnum.S_OH_MACH_WARNING_TEST_2;
            switchMap[548421633] = GlobalEntityEnum.S_OH_STALL_TEST_1;
            switchMap[548421634] = GlobalEntityEnum.S_OH_STALL_TEST_2;
            switchMap[544220161] = GlobalEntityEnum.S_OH_IRS_SEL_L;
            switchPositions[GlobalEntityEnum.S_OH_IRS_SEL_L] = new int[] { 1, 2, 0, 3 };
            switchMap[544220162] = GlobalEntityEnum.S_OH_IRS_SEL_R;
            switchPositions[GlobalEntityEnum.S_OH_IRS_SEL_R] = new int[] { 1, 2, 0, 3 };
            switchMap[1346380545] = GlobalEntityEnum.S_MIP_CHRONO_CAPT_ALTERNATE;
            switchPositions[GlobalEntityEnum.S_MIP_CHRONO_CAPT_ALTERNATE] = new int[] { 2, 1, 0 };
            switchMap[1346387969] = GlobalEntityEnum.S_MIP_CHRONO_CAPT_CHR;
            switchMap[1346387970] = GlobalEntityEnum.S_MIP_CHRONO_CAPT_DATE_TIME;
            switchMap[1347429121] = GlobalEntityEnum.S_MIP_CHRONO_FO_ALTERNATE;
            switchPositions[GlobalEntityEnum.S_MIP_CHRONO_FO_ALTERNATE] = new int[] { 2, 1, 0 };
            switchMap[1347436545] = GlobalEntityEnum.S_MIP_CHRONO_FO_CHR;
            switchMap[1347436546] = GlobalEntityEnum.S_MIP_CHRONO_FO_DATE_TIME;
            switchMap[1356873729] = GlobalEntityEnum.S_YOKE_AP_DISCONNECT_CAPT;
            switchMap[1356862209] = GlobalEntityEnum.S_ELEV_TRIM;
            switchPositions[GlobalEntityEnum.S_ELEV_TRIM] = new int[] { 1, 0, 2 };
            // Analog inputs get no switchPositions entry. They map only from id to entity, and
            // their readings belong in analogValues under the same id.
            analogMap[1356878849] = GlobalEntityEnum.A_FC_AILERON_CAPT;
            analogMap[1356878850] = GlobalEntityEnum.A_FC_ELEVATOR_CAPT;
            analogMap[1357927425] = GlobalEntityEnum.A_FC_RUDDER_CAPT;
            analogMap[1357927428] = GlobalEntityEnum.A_FC_RUDDER_FO;
            analogMap[1357927170] = GlobalEntityEnum.A_FC_TOEBRAKE_LEFT_CAPT;
            analogMap[1357927171] = GlobalEntityEnum.A_FC_TOEBRAKE_RIGHT_CAPT;
            analogMap[1357927173] = GlobalEntityEnum.A_FC_TOEBRAKE_LEFT_FO;
            analogMap[1357927174] = GlobalEntityEnum.A_FC_TOEBRAKE_RIGHT_FO;
            analogMap[1358976001] = GlobalEntityEnum.A_FC_TILLER_CAPT;
            analogMap[1361073153] = GlobalEntityEnum.A_FC_TILLER_FO;
            // From here the direction reverses: the entity is the key and the device id is the
            // value, so each entity has exactly one id even where ids fall close together.
            indicatorMap[GlobalEntityEnum.I_OH_PRES_AUTO_FAIL] = 270016769;
            indicatorMap[GlobalEntityEnum.I_OH_PRES_OFFSCHED] = 270016770;
            indicatorMap[GlobalEntityEnum.I_OH_PRES_ALTN] = 270017283;
            indicatorMap[GlobalEntityEnum.I_OH_PRES_MANUAL] = 270017284;
            indicatorMap[GlobalEntityEnum.I_OH_DUALBLEED] = 271065345;
            indicatorMap[GlobalEntityEnum.I_OH_RAMDOOR_L] = 271066114;
            indicatorMap[GlobalEntityEnum.I_OH_RAMDOOR_R] = 271066115;
            indicatorMap[GlobalEntityEnum.I_OH_PACK_L] = 271065348;
            indicatorMap[GlobalEntityEnum.I_OH_PACK_R] = 271065349;
            indicatorMap[GlobalEntityEnum.I_OH_WINGBODY_OVT_L] = 271065350;
            indicatorMap[GlobalEntityEnum.I_OH_WINGBODY_OVT_R] = 271065351;
            indicatorMap[GlobalEntityEnum.I_OH_BLEED_TRIP_L] = 271065352;
            indicatorMap[GlobalEntityEnum.I_OH_BLEED_TRIP_R] = 271065353;
            indicatorMap[GlobalEntityEnum.I_OH_DOOR_FWD_ENTRY] = 274211073;
            indicatorMap[GlobalEntityEnum.I_OH_DOOR_FWD_SERVICE] = 274211074;
            indicatorMap[GlobalEntityEnum.I_OH_DOOR_LEFT_FWD_OVERWING] = 274211075;
            indicatorMap[GlobalEntityEnum.I_OH_DOOR_RIGHT_FWD_OVERWING] = 274211076;
            indicatorMap[GlobalEntityEnum.I_OH_DOOR_FWD_CARGO] = 274211077;
            indicatorMap[GlobalEntityEnum.I_OH_DOOR_EQUIP] = 274211078;
            indicatorMap[GlobalEntityEnum.I_OH_DOOR_LEFT_AFT_OVERWING] = 274211079;
            indicatorMap[GlobalEntityEnum.I_OH_DOOR_RIGHT_AFT_OVERWING] = 274211080;
            indicatorMap[GlobalEntityEnum.I_OH_DOOR_AFT_CARGO] = 274211081;
            indicatorMap[GlobalEntityEnum.I_OH_DOOR_AFT_ENTRY] = 274211082;
            indicatorMap[GlobalEntityEnum.I_OH_DOOR_AFT_SERVICE] = 274211083;
            indicatorMap[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_OVHT_1] = 275259649;
            indicatorMap[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_OVHT_2] = 275259650;
            indicatorMap[GlobalEntityEnum.I_OH_ENG_HYD_PUMP_L] = 275259651;
            indicatorMap[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_2] = 275259652;
            indicatorMap[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_1] = 275259653;
            indicatorMap[GlobalEntityEnum.I_OH_ENG_HYD_PUMP_R] = 275259654;
            indicatorMap[GlobalEntityEnum.I_OH_COWL_AI_L] = 276308225;
            indicatorMap[GlobalEntityEnum.I_OH_COWL_AI_R] = 276308226;
            indicatorMap[GlobalEntityEnum.I_OH_WAI_VALVE_L] = 276308995;
            indicatorMap[GlobalEntityEnum.I_OH_WAI_VALVE_R] = 276308996;
            indicatorMap[GlobalEntityEnum.I_OH_COWL_VALVE_L] = 276308997;
            indicatorMap[GlobalEntityEnum.I_OH_COWL_VALVE_R] = 276308998;
            indicatorMap[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SL] = 277356801;
            indicatorMap[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FL] = 277356802;
            indicatorMap[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FR] = 277356803;
            indicatorMap[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SR] = 277356804;
            indicatorMap[GlobalEntityEnum.I_OH_WINDOW_HEAT_SL] = 277357317;
            indicatorMap[GlobalEntityEnum.I_OH_WINDOW_HEAT_FL] = 277357318;
            indicatorMap[GlobalEntityEnum.I_OH_WINDOW_HEAT_FR] = 277357319;
            indicatorMap[GlobalEntityEnum.I_OH_WINDOW_HEAT_SR] = 277357320;
            indicatorMap[GlobalEntityEnum.I_OH_CAPT_PITOT] = 277356809;
            indicatorMap[GlobalEntityEnum.I_OH_CO_PITOT] = 277356810;
            indicatorMap[GlobalEntityEnum.I_OH_ELEV_PITOT1] = 277356811;
            indicatorMap[GlobalEntityEnum.I_OH_ELEV_PITOT2] = 277356812;
            indicatorMap[GlobalEntityEnum.I_OH_ALPHA_VANE1] = 277356813;
            indicatorMap[GlobalEntityEnum.I_OH_ALPHA_VANE2] = 277356814;
            indicatorMap[GlobalEntityEnum.I_OH_TEMP_PROBE] = 277356815;
            indicatorMap[GlobalEntityEnum.I_OH_AUX_PITOT] = 277356816;
            indicatorMap[GlobalEntityEnum.I_OH_DRIVE1] = 280502529;
            indicatorMap[GlobalEntityEnum.I_OH_STDBY_POWER_OFF] = 280502530;
            indicatorMap[GlobalEntityEnum.I_OH_DRIVE2] = 280502531;
            indicatorMap[GlobalEntityEnum.I_OH_GROUND_POWER_AVAILABLE] = 280503300;
            indicatorMap[GlobalEntityEnum.I_OH_TRANS_OFF1] = 280502533;
            indicatorMap[GlobalEntityEnum.I_OH_TRANS_OFF2] = 280502534;
            indicatorMap[GlobalEntityEnum.I_OH_SOURCE_OFF1] = 280502535;
            indicatorMap[GlobalEntityEnum.I_OH_SOURCE_OFF2] = 280502536;
            indicatorMap[GlobalEntityEnum.I_OH_GEN_BUS_OFF1] = 280503305;
            indicatorMap[GlobalEntityEnum.I_OH_APU_GEN_OFF] = 280503306;
            indicatorMap[GlobalEntityEnum.I_OH_GEN_BUS_OFF2] = 280503307;
            indicatorMap[GlobalEntityEnum.I_OH_BATT_DISCHARGE] = 281551105;
            indicatorMap[GlobalEntityEnum.I_OH_TR_UNIT] = 281551106;
            indicatorMap[GlobalEntityEnum.I_OH_ELEC] = 281551107;
            indicatorMap[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_L] = 282600449;
            indicatorMap[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_L] = 282600450;
            indicatorMap[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_R] = 282600451;
            indicatorMap[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_R] = 282600452;
            indicatorMap[GlobalEntityEnum.I_OH_FILTER_BYPASS1] = 282600453;
            indicatorMap[GlobalEntityEnum.I_OH_CROSSFEED] = 282600454;
            indicatorMap[GlobalEntityEnum.I_OH_FILTER_BYPASS2] = 282600455;
            indicatorMap[GlobalEntityEnum.I_OH_FUEL_PUMP_CL] = 282599688;
            indicatorMap[GlobalEntityEnum.I_OH_FUEL_PUMP_CR] = 282599689;
            indicatorMap[GlobalEntityEnum.I_OH_FUEL_PUMP_LA] = 282599690;
            indicatorMap[GlobalEntityEnum.I_OH_FUEL_PUMP_LF] = 282599691;
            indicatorMap[GlobalEntityEnum.I_OH_FUEL_PUMP_RF] = 282599692;
            indicatorMap[GlobalEntityEnum.I_OH_FUEL_PUMP_RA] = 282599693;
            indicatorMap[GlobalEntityEnum.I_OH_APU_MAINT] = 284697601;
            indicatorMap[GlobalEntityEnum.I_OH_APU_LOW_OIL_PRESSURE] = 284696834;
            indicatorMap[GlobalEntityEnum.I_OH_APU_FAULT] = 284696835;
            indicatorMap[GlobalEntityEnum.I_OH_APU_OVERSPEED] = 284696836;
            indicatorMap[GlobalEntityEnum.I_OH_HYD_STBY_LOW_QUANT] = 286793985;
            indicatorMap[GlobalEntityEnum.I_OH_HYD_STBY_LOW_PRESS] = 286793986;
            indicatorMap[GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_A] = 286793988;
            indicatorMap[GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_B] = 286793989;
            indicatorMap[GlobalEntityEnum.I_OH_FEEL_DIFF_PRESS] = 286793990;
            indicatorMap[GlobalEntityEnum.I_OH_SPEED_TRIM] = 286793991;
            indicatorMap[GlobalEntityEnum.I_OH_MACH_TRIM] = 286793992;
            indicatorMap[GlobalEntityEnum.I_OH_AUTO_SLAT] = 286793993;
            indicatorMap[GlobalEntityEnum.I_OH_YAW_DAMPER] = 286793994;
            indicatorMap[GlobalEntityEnum.I_OH_EQUIP_COOLING_SUPPLY] = 290988289;
            indicatorMap[GlobalEntityEnum.I_OH_EQUIP_COOLING_EXHAUST] = 290988290;
            indicatorMap[GlobalEntityEnum.I_OH_EMERG_EXIT_LIGHTS] = 292036865;
            indicatorMap[GlobalEntityEnum.I_OH_CALL] = 292037634;
            indicatorMap[GlobalEntityEnum.I_MC_CP] = 1078468871;
            indicatorMap[GlobalEntityEnum.I_FW_CP] = 1078469128;
            indicatorMap[GlobalEntityEnum.I_MC_FLT_CONT] = 1078468865;
            indicatorMap[GlobalEntityEnum.I_MC_IRS] = 1078468866;
            indicatorMap[GlobalEntityEnum.I_MC_FUEL] = 1078468867;
            indicatorMap[GlobalEntityEnum.I_MC_ELEC] = 1078468868;
            indicatorMap[GlobalEntityEnum.I_MC_APU] = 1078468869;
            indicatorMap[GlobalEntityEnum.I_MC_OVHT] = 1078468870;
            indicatorMap[GlobalEntityEnum.I_MC_FO] = 1079517447;
            indicatorMap[GlobalEntityEnum.I_FW_FO] = 1079517704;
            indicatorMap[GlobalEntityEnum.I_MC_ANTIICE] = 1079517441;
            indicatorMap[GlobalEntityEnum.I_MC_HYDRAULICS] = 1079517442;
            indicatorMap[GlobalEntityEnum.I_MC_DOORS] = 1079517443;
            indicatorMap[GlobalEntityEnum.I_MC_ENG] = 1079517444;
            indicatorMap[GlobalEntityEnum.I_MC_OVERHEAD] = 1079517445;
            indicatorMap[GlobalEntityEnum.I_MC_AIRCOND] = 1079517446;
            indicatorMap[GlobalEntityEnum.I_MIP_ASA_APA_1] = 1344807169;
            indicatorMap[GlobalEntityEnum.I_MIP_ASA_APR_1] = 1344807426;
            indicatorMap[GlobalEntityEnum.I_MIP_ASA_ATA_1] = 1344807171;
            indicatorMap[GlobalEntityEnum.I_MIP_ASA_ATR_1] = 1344807428;
            indicatorMap[GlobalEntityEnum.I_MIP_ASA_FMC_1] = 1344807173;
            indicatorMap[GlobalEntityEnum.I_MIP_ASA_APA_2] = 1345855745;
            indicatorMap[GlobalEntityEnum.I_MIP_ASA_APR_2] = 1345856002;
            indicatorMap[GlobalEntityEnum.I_MIP_ASA_ATA_2] = 1345855747;
            indicatorMap[GlobalEntityEnum.I_MIP_ASA_ATR_2] = 1345856004;
            indicatorMap[GlobalEntityEnum.I_MIP_ASA_FMC_2] = 1345855749;
            indicatorMap[GlobalEntityEnum.I_FIRE_ENG_1_OVT] = 816324868;
            indicatorMap[GlobalEntityEnum.I_FIRE_ENG_2_OVT] = 816324873;
            indicatorMap[GlobalEntityEnum.I_FIRE_WHEEL_WELL_OVT] = 816324869;
            indicatorMap[GlobalEntityEnum.I_FIRE_FAULT] = 816324870;
            indicatorMap[GlobalEntityEnum.I_FIRE_APU_DET_INOPT] = 816324871;
            indicatorMap[GlobalEntityEnum.I_FIRE_APU_BOTTLE_DISCHARGE] = 816324872;
            indicatorMap[GlobalEntityEnum.I_FIRE_L_BOTTLE_DISCHARGE] = 816324874;
            indicatorMap[GlobalEntityEnum.I_FIRE_R_BOTTLE_DISCHARGE] = 816324875;
            indicatorMap[GlobalEntityEnum.I_FIRE_TEST_L] = 816325388;
            indicatorMap[GlobalEntityEnum.I_FIRE_TEST_R] = 816325389;
            indicatorMap[GlobalEntityEnum.I_FIRE_TEST_APU] = 816325390;
            indicatorMap[GlobalEntityEnum.I_FIRE_1] = 816325121;
            indicatorMap[GlobalEntityEnum.I_FIRE_APU] = 816325122;
            indicatorMap[GlobalEntityEnum.I_FIRE_2] = 816325123;
            indicatorMap[GlobalEntityEnum.I_XPDR_ATC_1] = 810034433;
            indicatorMap[GlobalEntityEnum.I_XPDR_ATC_2] = 810034434;
            indicatorMap[GlobalEntityEnum.I_MIP_GEAR_LEFT_TRANSIT] = 1349001731;
            indicatorMap[GlobalEntityEnum.I_MIP_GEAR_NOSE_TRANSIT] = 1349001729;
            indicatorMap[GlobalEntityEnum.I_MIP_GEAR_RIGHT_TRANSIT] = 1349001733;
            indicatorMap[GlobalEntityEnum.I_MIP_GEAR_LEFT_DOWN] = 1349001988;
            indicatorMap[GlobalEntityEnum.I_MIP_GEAR_NOSE_DOWN] = 1349001986;
            indicatorMap[GlobalEntityEnum.I_MIP_GEAR_RIGHT_DOWN] = 1349001990;
            indicatorMap[GlobalEntityEnum.I_MIP_GPWS_INOP] = 1351098881;
            indicatorMap[GlobalEntityEnum.I_MIP_LE_FLAP_TRANSIT] = 1353195777;
            indicatorMap[GlobalEntityEnum.I_MIP_LE_FLAP_EXT] = 1353196290;
            indicatorMap[GlobalEntityEnum.I_MIP_AUTOBRAKE_DISARM] = 1343758593;
            indicatorMap[GlobalEntityEnum.I_MIP_ANTI_SKID_INOP] = 1343758594;
            indicatorMap[GlobalEntityEnum.I_MIP_BELOW_GS_CP] = 1475879169;
            indicatorMap[GlobalEntityEnum.I_MIP_SPEEDBRAKE_DO_NOT_ARM] = 1475879170;
            indicatorMap[GlobalEntityEnum.I_MIP_SPOILER_ARMED] = 1475879683;
            indicatorMap[GlobalEntityEnum.I_MIP_STAB_OUT_OF_TRIM] = 1475879172;
            indicatorMap[GlobalEntityEnum.I_MIP_SPOILER_EXTEND] = 1475879685;
            indicatorMap[GlobalEntityEnum.I_MIP_BELOW_GS_FO] = 1475879175;
            indicatorMap[GlobalEntityEnum.I_OH_PASS_OXY_ON] = 541597953;
            indicatorMap[GlobalEntityEnum.I_OH_GEAR_LEFT_DOWN] = 553132801;
            indicatorMap[GlobalEntityEnum.I_OH_GEAR_RIGHT_DOWN] = 553132802;
            indicatorMap[GlobalEntityEnum.I_OH_GEAR_NOSE_DOWN] = 553132803;
            indicatorMap[GlobalEntityEnum.I_OH_PSEU] = 553132289;
            indicatorMap[GlobalEntityEnum.I_OH_ELT] = 542646529;
            indicatorMap[GlobalEntityEnum.I_OH_REVERSER1] = 540549377;
            indicatorMap[GlobalEntityEnum.I_OH_ENGINE_CONTROL1] = 540549378;
            indicatorMap[GlobalEntityEnum.I_OH_REVERSER2] = 540549379;
            indicatorMap[GlobalEntityEnum.I_OH_ENGINE_CONTROL2] = 540549380;
            indicatorMap[GlobalEntityEnum.I_OH_EEC1] = 540550401;
            indicatorMap[GlobalEntityEnum.I_OH_EEC2] = 540550402;
            indicatorMap[GlobalEntityEnum.I_OH_FLIGHT_REC] = 547889409;
            indicatorMap[GlobalEntityEnum.I_OH_GPS] = 544743681;
            indicatorMap[GlobalEntityEnum.I_OH_IRS_ONDC_L] = 544743682;
            indicatorMap[GlobalEntityEnum.I_OH_IRS_FAULT_L] = 544743683;
            indicatorMap[GlobalEntityEnum.I_OH_IRS_DCFAIL_L] = 544743684;
            indicatorMap[GlobalEntityEnum.I_OH_IRS_ONDC_R] = 544743685;
            indicatorMap[GlobalEntityEnum.I_OH_IRS_FAULT_R] = 544743686;
            indicatorMap[GlobalEntityEnum.I_OH_IRS_DCFAIL_R] = 544743687;
            indicatorMap[GlobalEntityEnum.I_OH_IRS_ALIGN_L] = 544744705;
            indicatorMap[GlobalEntityEnum.I_OH_IRS_ALIGN_R] = 544744706;
            // Only the two starter solenoid entities appear in solenoidMap.
            solenoidMap[GlobalEntityEnum.B_STARTER_PB_SOLENOID_1] = 289968129;
            solenoidMap[GlobalEntityEnum.B_STARTER_PB_SOLENOID_2] = 289968130;
            // Assigned last, so any code reading Instance sees a client whose lookup tables are
            // complete.
            instance = this;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        short ReadShort() => IPAddress.NetworkToHostOrder(reader.ReadInt16());
        [MethodImpl(MethodImplOptions.NoInlining)]
        ushort ReadUShort() => (ushort)ReadShort();
        [MethodImpl(MethodImplOptions.NoInlining)]
        uint ReadUInt() => (uint)ReadInt();
        [MethodImpl(MethodImplOptions.NoInlining)]
        int ReadInt() => IPAddress.NetworkToHostOrder(reader.ReadInt32());
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int? FindHardwareIndex(HardwareAddress address) => default(int?);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsActive()
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetColorMap(Dictionary<IndicatorColor, int[]> colors)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPowered(bool powered)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetHardwareFlags(HardwareAddress address, bool first, bool second)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBacklight(bool on)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Refresh4()
        {
            Update();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Shutdown()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetHardwareMap(Dictionary<DeviceElement, CyvoTor.HardwareAddress[]> map)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool? GetHardwareState(HardwareAddress address) => default(bool?);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int? ReadIndex(HardwareAddress address) => default(int?);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIndicator(HardwareAddress address, IndicatorSetting setting)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIndicator(HardwareAddress address, IndicatorState state, IndicatorColor color)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIndicator(HardwareAddress address, bool on)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetEntityValue(GlobalEntityId id, double value)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetEntityFlags(GlobalEntityId id, bool first, bool second)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public string InterfaceName()
        {
            return InterfaceId;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIndicatorState(GlobalEntityId id, double value)
        {
        }
    }
}
