/*
 * Connects the simulator's global entities to a hardware input server over TCP, using a binary
 * protocol in which every multi-byte number is big-endian. The constructor fills the address
 * tables and starts AddOutline, a background loop that tries to connect once a second. A
 * successful connect goes through BatchBuildXmlFile, which starts the HideSolution reader thread
 * and sends the registration packets in CloseWindow. The reader passes each input event to
 * ConnectMenu, which stores switch positions, analog ratios and knob counters; getGlobalInput and
 * getAnalogInput later return these. Outputs from setGlobalOutput, setGlobalGate, setOutput and
 * process all end in UnregisterToolbar, which drops packets while no socket is connected.
 * dataHandle and timerAvailable are shared by the connect loop, the reader thread and callers, and
 * RegisterSelection sets containerSet to end the connect loop.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using System.Collections.Generic;
using BeldaLor;
using ObdeTro;
using CyvoTor;
using System.Windows.Forms;

namespace ZenreVio
{
    /// <summary>
    /// One object serves three hardware interfaces: global entity input and output, per-address
    /// analog input and output, and hardware-tree identification. The constructor publishes the
    /// instance through DisableActivity only after every table is filled.
    /// </summary>
    internal sealed class AssistantAttribute : IGlobalHardwareImplementor, IHardwareImplementor, INormalHardwareImplementor
    {

        /// <summary>
        /// Used both as the type of the single HardwareEntry and as the address kind in analog
        /// notifications. Code that matches addresses coming from this driver must use the same
        /// text.
        /// </summary>
        public const String filterSet = "ehid"; 

        /// <summary>
        /// Host and port are kept because the connect loop builds a new TcpClient from them on
        /// every retry, not only on the first attempt.
        /// </summary>
        private String uriInitialized;
        private int idPosition;
        /// <summary>
        /// The reader thread. The connect loop polls IsAlive on it to notice a connection that has
        /// died without dataHandle being cleared.
        /// </summary>
        private Thread generatorInstance;
        /// <summary>
        /// Runs AddOutline. It is a background thread, so it does not keep the process alive after
        /// the main threads end.
        /// </summary>
        private Thread colorMap; 
        /// <summary>
        /// The current connection. Null means "not connected", and the connect loop treats null as
        /// the signal to try again on its next pass.
        /// </summary>
        private TcpClient dataHandle; 
        /// <summary>
        /// Reader and writer share one network stream. Only the reader thread reads from it, and
        /// every packet is written through UnregisterToolbar.
        /// </summary>
        private BinaryReader addressHandle ;
        private BinaryWriter queryInstance ;
        /// <summary>
        /// Holds the most recently constructed instance. It is set as the constructor's last step,
        /// so DisableActivity returns null until the tables are complete.
        /// </summary>
        private static AssistantAttribute namesAvailable;
         /// <summary>
         /// Stop flag. RegisterSelection sets it; it ends the connect loop at its next check and
         /// also releases a constructor that is waiting for a connection.
         /// </summary>
         internal bool containerSet = false;

        
        // set when device is connected.
        private bool activeValues;
        
        /// <summary>
        /// Connected state. The setter ignores writes that do not change the value, so the
        /// hardware-changed notification and lockMap fire only on real transitions. It is set from
        /// the connect loop, the reader thread and close, so subscribers run on whichever of those
        /// threads made the change.
        /// </summary>
        public bool timerAvailable {get {return activeValues;} private set {
            if (value == activeValues) return;
            activeValues = value;
            Hal.instance.notifyHardwareChanged ();
            if (lockMap != null) lockMap ();
            }}

        /// <summary>
        /// Becomes true after any failed connect attempt and is not reset anywhere in this class,
        /// so it means "at least one attempt has failed".
        /// </summary>
        internal bool idLength = false;
        
        /// <summary>
        /// Gives other code the single live instance. It stays null until a constructor has
        /// finished filling every table.
        /// </summary>
        internal static AssistantAttribute DisableActivity {
            get { return namesAvailable; }
        }

        // the connection status of a library device, if connected or not
        HardwareEntry optionsHandle;

        /// <summary>
        /// Status node whose text GenerateAssistant replaces on each connect success or failure;
        /// identification hangs it under a new root node.
        /// </summary>
        private TreeNode activeLine;
        
        /// <summary>
        /// Raised after Hal has been notified, each time the connected state flips.
        /// </summary>
        public event CommandList lockMap; 


        /// <summary>
        /// Parameterless callback type for lockMap; subscribers must read timerAvailable themselves
        /// to learn the new state.
        /// </summary>
        public delegate void CommandList ();
        /// <summary>
        /// Connects to the EHID server at host and port (the connect loop keeps retrying), then
        /// fills the panels' address tables: switches (messageMap, with lineCollection for the
        /// positions), analog inputs (handlerSet), lights (previousCancel), solenoids
        /// (categoryInstance) and the radio panels (colorID, by panel area). The tables are the
        /// other version's EHID client's (EhidClient).
        /// </summary>
        internal AssistantAttribute(string host, int port, bool waitForConnection)
        {
            // Stored before the connect thread starts, because that thread reads them on its first
            // pass.
            uriInitialized = host;
            idPosition = port;
            // The one entry that getHardwareEntries yields for this driver.
            optionsHandle = new HardwareEntry("EHID", filterSet, "0", 0, 0, true, false, false, 1, 0);
            activeLine = new TreeNode("Initialising");
            handlerSet = new Dictionary<uint, GlobalEntityEnum>();
            messageMap = new Dictionary<uint, GlobalEntityEnum>();
            previousCancel = new Dictionary<GlobalEntityEnum, uint>();
            categoryInstance = new Dictionary<GlobalEntityEnum, uint>();
            colorID = new Dictionary<uint, DiskAttribute>();
            // Starts the retry loop now; with waitForConnection false the constructor returns
            // while connecting continues in the background.
            colorMap = new Thread(AddOutline);
            colorMap.IsBackground = true;
            colorMap.Start();
            // When waiting is asked for, this blocks until the connect loop reports a connection
            // or a stop.
            if (waitForConnection)
            {
                // Ends when a connection has been registered or a close has been requested. A
                // failed attempt only sets idLength and the loop keeps retrying, so with no
                // reachable server this wait lasts until RegisterSelection sets containerSet.
                while (!timerAvailable && !containerSet)
                {
                    // Polls every 100 ms; the connect loop itself only acts once per second.
                    Thread.Sleep(100);
                }
            }
            // The radio panels, keyed by their panel area: NAV 108-117, COM 118-136, ADF in
            // tenths, the transponder's octal code.
            Dictionary<RadioIDEnum, QueueConverter> radios = PathTree.EditClient.currentId;
            // colorID keys are panel-area prefixes in the top 12 bits. ConnectMenu masks every
            // incoming address with 0xFFF00000 to find the owner; for example 0x30100123 becomes
            // 0x30100000 and goes to the NAV1 object, which may handle the event first. Each
            // object gets this driver, so it can send packets back, and the model of its radio.
            colorID[0x30100000] = new StubProvider(this, 0x30100000, radios[RadioIDEnum.NAV1]);
            colorID[0x30500000] = new StubProvider(this, 0x30500000, radios[RadioIDEnum.NAV2]);
            colorID[0x30300000] = new DiskQueue(this, 0x30300000, radios[RadioIDEnum.ADF1]);
            colorID[0x30700000] = new DiskQueue(this, 0x30700000, radios[RadioIDEnum.ADF2]);
            colorID[0x30200000] = new PcitureSerializer(this, 0x30200000, radios[RadioIDEnum.COM1]);
            colorID[0x30600000] = new PcitureSerializer(this, 0x30600000, radios[RadioIDEnum.COM2]);
            colorID[0x30400000] = new SolutionAttribute(this, 0x30400000, radios[RadioIDEnum.XPDR]);
            // One array object is shared by several switches below. Changing its contents would
            // change the mapping for all of them at once.
            var twoPosition = new int[] { 1, 0 };
            // messageMap and handlerSet go from hardware address to entity, because input arrives by
            // address. The indexer overwrites, so if a key is repeated, the last assignment wins.
            messageMap[269488897] = GlobalEntityEnum.S_OH_OUTFLOW_VALVE;
            // A switch needs a lineCollection entry only when it has more than a plain on/off
            // state. Each array has one element per hardware position, in the order the panel
            // reports them.
            lineCollection[GlobalEntityEnum.S_OH_OUTFLOW_VALVE] = new int[] { 1, 0, 2 };
            // Addresses are written in decimal. For example 269492993 is 0x10102301; its top
            // nibble falls in the Overhead range of EHIDIDEnum, and masking with 0xFFF00000 gives
            // 0x10100000, which has no colorID entry, so ConnectMenu looks it up here.
            messageMap[269492993] = GlobalEntityEnum.S_OH_PRESS_MODE;
            messageMap[270537217] = GlobalEntityEnum.S_OH_RECIRC_L;
            messageMap[270537218] = GlobalEntityEnum.S_OH_RECIRC_R;
            messageMap[270537222] = GlobalEntityEnum.S_OH_BLEED_L;
            messageMap[270537223] = GlobalEntityEnum.S_OH_BLEED_APU;
            messageMap[270537224] = GlobalEntityEnum.S_OH_BLEED_R;
            messageMap[270537475] = GlobalEntityEnum.S_OH_PACK_L;
            messageMap[270537476] = GlobalEntityEnum.S_OH_PNEUMATIC_ISOLATION;
            // Three-position mapping {1, 0, 2}: a reported 0 is stored as 1, a reported 1 as 0,
            // and 2 stays 2.
            lineCollection[GlobalEntityEnum.S_OH_PNEUMATIC_ISOLATION] = new int[] { 1, 0, 2 };
            messageMap[270537477] = GlobalEntityEnum.S_OH_PACK_R;
            messageMap[270548993] = GlobalEntityEnum.S_OH_BLEED_OVT_TEST;
            messageMap[270548994] = GlobalEntityEnum.S_OH_TRIP_RESET;
            messageMap[285753345] = GlobalEntityEnum.S_OH_ALT_HORN_CUTOUT;
            messageMap[271585793] = GlobalEntityEnum.S_OH_TRIMAIR;
            messageMap[271591169] = GlobalEntityEnum.S_OH_AIR_TEMP_SELECTOR;
            messageMap[274731521] = GlobalEntityEnum.S_OH_ENG_HYD_PUMP_L;
            messageMap[274731522] = GlobalEntityEnum.S_OH_ELEC_HYD_PUMP_2;
            messageMap[274731523] = GlobalEntityEnum.S_OH_ELEC_HYD_PUMP_1;
            messageMap[274731524] = GlobalEntityEnum.S_OH_ENG_HYD_PUMP_R;
            messageMap[275780097] = GlobalEntityEnum.S_OH_WAI;
            messageMap[275780098] = GlobalEntityEnum.S_OH_ENGINE_AI1;
            messageMap[275780099] = GlobalEntityEnum.S_OH_ENGINE_AI2;
            messageMap[276828673] = GlobalEntityEnum.S_OH_WINDOW_HEAT_SL;
            messageMap[276828674] = GlobalEntityEnum.S_OH_WINDOW_HEAT_FL;
            messageMap[276828931] = GlobalEntityEnum.S_OH_WINDOW_HEAT_TEST;
            lineCollection[GlobalEntityEnum.S_OH_WINDOW_HEAT_TEST] = new int[] { 1, 0, 2 };
            messageMap[276828676] = GlobalEntityEnum.S_OH_WINDOW_HEAT_FR;
            messageMap[276828677] = GlobalEntityEnum.S_OH_WINDOW_HEAT_SR;
            messageMap[276828678] = GlobalEntityEnum.S_OH_PROBE_HEAT_A;
            messageMap[276828679] = GlobalEntityEnum.S_OH_PROBE_HEAT_B;
            messageMap[276840449] = GlobalEntityEnum.S_OH_TAT_TEST;
            messageMap[279974401] = GlobalEntityEnum.S_OH_DISCONNECT1;
            // With the shared {1, 0} mapping, a reported 0 is stored as 1 and a reported 1 as 0.
            // Any reported 2 or higher is stored unchanged, because ConnectMenu only translates
            // indexes inside the array.
            lineCollection[GlobalEntityEnum.S_OH_DISCONNECT1] = twoPosition;
            messageMap[279974658] = GlobalEntityEnum.S_OH_STANDBY_POWER;
            messageMap[279974403] = GlobalEntityEnum.S_OH_DISCONNECT2;
            lineCollection[GlobalEntityEnum.S_OH_DISCONNECT2] = twoPosition;
            messageMap[279974660] = GlobalEntityEnum.S_OH_GROUND_POWER;
            // {0, 1, 2} maps every listed position to itself, so the stored value equals the
            // reported one.
            lineCollection[GlobalEntityEnum.S_OH_GROUND_POWER] = new int[] { 0, 1, 2 };
            messageMap[279974405] = GlobalEntityEnum.S_OH_BUS_TRANSFER;
            lineCollection[GlobalEntityEnum.S_OH_BUS_TRANSFER] = twoPosition;
            messageMap[279974662] = GlobalEntityEnum.S_OH_SOURCE_GEN1;
            lineCollection[GlobalEntityEnum.S_OH_SOURCE_GEN1] = new int[] { 1, 0, 2 };
            messageMap[279974663] = GlobalEntityEnum.S_OH_SOURCE_APU1;
            lineCollection[GlobalEntityEnum.S_OH_SOURCE_APU1] = new int[] { 1, 0, 2 };
            messageMap[279974664] = GlobalEntityEnum.S_OH_SOURCE_APU2;
            lineCollection[GlobalEntityEnum.S_OH_SOURCE_APU2] = new int[] { 1, 0, 2 };
            messageMap[279974665] = GlobalEntityEnum.S_OH_SOURCE_GEN2;
            lineCollection[GlobalEntityEnum.S_OH_SOURCE_GEN2] = new int[] { 1, 0, 2 };
            messageMap[281028609] = GlobalEntityEnum.S_OH_ELEC_DC;
            messageMap[281028354] = GlobalEntityEnum.S_OH_ELEC_AC;
            messageMap[281022977] = GlobalEntityEnum.S_OH_BATTERY;
            messageMap[281022978] = GlobalEntityEnum.S_OH_GALLEY;
            messageMap[281034753] = GlobalEntityEnum.S_OH_ELEC_MAINT;
            messageMap[282075905] = GlobalEntityEnum.S_OH_CROSSFEED;
            // {1, 0, 1}: reported positions 0 and 2 both store 1, so the entity cannot tell those
            // two positions apart.
            lineCollection[GlobalEntityEnum.S_OH_CROSSFEED] = new int[] { 1, 0, 1 };
            messageMap[282071553] = GlobalEntityEnum.S_OH_FUEL_PUMP_CL;
            messageMap[282071554] = GlobalEntityEnum.S_OH_FUEL_PUMP_CR;
            messageMap[282071555] = GlobalEntityEnum.S_OH_FUEL_PUMP_LA;
            messageMap[282071556] = GlobalEntityEnum.S_OH_FUEL_PUMP_LF;
            messageMap[282071557] = GlobalEntityEnum.S_OH_FUEL_PUMP_RF;
            messageMap[282071558] = GlobalEntityEnum.S_OH_FUEL_PUMP_RA;
            messageMap[283120386] = GlobalEntityEnum.S_OH_IRS_SEL;
            // {2, 0, 1} rotates the positions: reported 0 stores 2, 1 stores 0, and 2 stores 1.
            lineCollection[GlobalEntityEnum.S_OH_IRS_SEL] = new int[] { 2, 0, 1 };
            messageMap[283120385] = GlobalEntityEnum.S_OH_VHF_NAV;
            lineCollection[GlobalEntityEnum.S_OH_VHF_NAV] = new int[] { 2, 0, 1 };
            messageMap[283120387] = GlobalEntityEnum.S_OH_FMC;
            lineCollection[GlobalEntityEnum.S_OH_FMC] = new int[] { 2, 0, 1 };
            messageMap[283120388] = GlobalEntityEnum.S_OH_DISP_PAN;
            lineCollection[GlobalEntityEnum.S_OH_DISP_PAN] = new int[] { 2, 0, 1 };
            messageMap[283124481] = GlobalEntityEnum.S_OH_DISPLAY_SOURCE;
            lineCollection[GlobalEntityEnum.S_OH_DISPLAY_SOURCE] = new int[] { 1, 0, 2 };
            messageMap[286265859] = GlobalEntityEnum.S_OH_ALT_FLAPS;
            messageMap[286265861] = GlobalEntityEnum.S_OH_SPOILER_A;
            messageMap[286265862] = GlobalEntityEnum.S_OH_SPOILER_B;
            messageMap[286265863] = GlobalEntityEnum.S_OH_YAW_DAMPER;
            messageMap[286266113] = GlobalEntityEnum.S_OH_FLT_CTRL_A;
            lineCollection[GlobalEntityEnum.S_OH_FLT_CTRL_A] = new int[] { 1, 0, 2 };
            messageMap[286266114] = GlobalEntityEnum.S_OH_FLT_CTRL_B;
            lineCollection[GlobalEntityEnum.S_OH_FLT_CTRL_B] = new int[] { 1, 0, 2 };
            messageMap[286266116] = GlobalEntityEnum.S_OH_ALT_FLAP_CTRL;
            lineCollection[GlobalEntityEnum.S_OH_ALT_FLAP_CTRL] = new int[] { 1, 0, 2 };
            messageMap[288363009] = GlobalEntityEnum.S_OH_LIGHT_MAIN_RET1;
            messageMap[288363010] = GlobalEntityEnum.S_OH_LIGHT_MAIN_RET2;
            messageMap[288363011] = GlobalEntityEnum.S_OH_LIGHT_MAIN_FIXED1;
            messageMap[288363012] = GlobalEntityEnum.S_OH_LIGHT_MAIN_FIXED2;
            messageMap[288363013] = GlobalEntityEnum.S_OH_LIGHT_RWY1;
            messageMap[288363014] = GlobalEntityEnum.S_OH_LIGHT_RWY2;
            messageMap[288363015] = GlobalEntityEnum.S_OH_LIGHT_TAXI;
            messageMap[288363016] = GlobalEntityEnum.S_OH_LIGHT_LOGO;
            messageMap[288363273] = GlobalEntityEnum.S_OH_LIGHT_POSITION;
            lineCollection[GlobalEntityEnum.S_OH_LIGHT_POSITION] = new int[] { 1, 0, 1 };
            messageMap[288363018] = GlobalEntityEnum.S_OH_LIGHT_ANTI_COLLISION;
            messageMap[288363019] = GlobalEntityEnum.S_OH_LIGHT_WING;
            messageMap[288363020] = GlobalEntityEnum.S_OH_LIGHT_WHEEL_WELL;
            messageMap[289411841] = GlobalEntityEnum.S_OH_APU;
            messageMap[289416193] = GlobalEntityEnum.S_OH_ENG_START_L;
            // Four positions: 0 and 1 swap, while 2 and 3 keep their own values.
            lineCollection[GlobalEntityEnum.S_OH_ENG_START_L] = new int[] { 1, 0, 2, 3, };
            messageMap[289411842] = GlobalEntityEnum.S_OH_IGNITION_SELECT;
            lineCollection[GlobalEntityEnum.S_OH_IGNITION_SELECT] = new int[] { 2, 0, 1 };
            messageMap[289416194] = GlobalEntityEnum.S_OH_ENG_START_R;
            lineCollection[GlobalEntityEnum.S_OH_ENG_START_R] = new int[] { 1, 0, 2, 3, };
            messageMap[290460161] = GlobalEntityEnum.S_OH_EQUIP_COOLING_SUPPLY;
            messageMap[290460162] = GlobalEntityEnum.S_OH_EQUIP_COOLING_EXHAUST;
            messageMap[291508993] = GlobalEntityEnum.S_OH_EMERG_EXIT_LIGHTS;
            // {0, 1, 1}: reported positions 1 and 2 both store 1.
            lineCollection[GlobalEntityEnum.S_OH_EMERG_EXIT_LIGHTS] = new int[] { 0, 1, 1 };
            messageMap[291508994] = GlobalEntityEnum.S_OH_NO_SMOKING;
            messageMap[291508995] = GlobalEntityEnum.S_OH_SEATBELT;
            messageMap[291520513] = GlobalEntityEnum.S_OH_ATTEND;
            // The second address for S_OH_SEATBELT. Both this address and 291508995 write the same
            // reasonCache entry, so whichever reports last decides the stored value.
            messageMap[291520514] = GlobalEntityEnum.S_OH_SEATBELT;
            // 1077952513 is 0x40404001, in the UpperMainMIP range.
            messageMap[1077952513] = GlobalEntityEnum.S_MC_ACK_CP;
            messageMap[1077952514] = GlobalEntityEnum.S_FIRE_CUTOUT_CP;
            messageMap[1077952515] = GlobalEntityEnum.S_RECALL_CP;
            messageMap[1079001089] = GlobalEntityEnum.S_MC_ACK_FO;
            messageMap[1079001090] = GlobalEntityEnum.S_FIRE_CUTOUT_FO;
            messageMap[1079001091] = GlobalEntityEnum.S_RECALL_FO;
            // 1344290817 is 0x50204001, in the LowerMainMIP range.
            messageMap[1344290817] = GlobalEntityEnum.S_ASA_AP1;
            messageMap[1344290818] = GlobalEntityEnum.S_ASA_AT1;
            messageMap[1344290819] = GlobalEntityEnum.S_ASA_FMC1;
            messageMap[1344279297] = GlobalEntityEnum.S_ASA_TEST_1;
            lineCollection[GlobalEntityEnum.S_ASA_TEST_1] = new int[] { 2, 0, 1 };
            messageMap[1345339393] = GlobalEntityEnum.S_ASA_AP2;
            messageMap[1345339394] = GlobalEntityEnum.S_ASA_AT2;
            messageMap[1345339395] = GlobalEntityEnum.S_ASA_FMC2;
            messageMap[1345327873] = GlobalEntityEnum.S_ASA_TEST_2;
            lineCollection[GlobalEntityEnum.S_ASA_TEST_2] = new int[] { 2, 0, 1 };
            // 815796993 is 0x30A01301. Its 12-bit prefix 0x30A00000 is the FirePanel area, which
            // has no colorID entry, so these switches are resolved here.
            messageMap[815796993] = GlobalEntityEnum.S_FIRE_OVHT_DET1;
            lineCollection[GlobalEntityEnum.S_FIRE_OVHT_DET1] = new int[] { 1, 0, 2 };
            messageMap[815796995] = GlobalEntityEnum.S_FIRE_OVHT_DET2;
            lineCollection[GlobalEntityEnum.S_FIRE_OVHT_DET2] = new int[] { 1, 0, 2 };
            messageMap[815796994] = GlobalEntityEnum.S_FIRE_FAULT_TEST;
            lineCollection[GlobalEntityEnum.S_FIRE_FAULT_TEST] = new int[] { 1, 0, 2 };
            messageMap[815796996] = GlobalEntityEnum.S_FIRE_EXT_TEST;
            lineCollection[GlobalEntityEnum.S_FIRE_EXT_TEST] = new int[] { 1, 0, 2 };
            messageMap[815796742] = GlobalEntityEnum.S_FIRE_PULL1;
            messageMap[815796744] = GlobalEntityEnum.S_FIRE_PULL_APU;
            messageMap[815796746] = GlobalEntityEnum.S_FIRE_PULL2;
            messageMap[815796997] = GlobalEntityEnum.S_FIRE_HANDLE1;
            lineCollection[GlobalEntityEnum.S_FIRE_HANDLE1] = new int[] { 1, 0, 2 };
            messageMap[815796999] = GlobalEntityEnum.S_FIRE_HANDLE_APU;
            lineCollection[GlobalEntityEnum.S_FIRE_HANDLE_APU] = new int[] { 1, 0, 2 };
            messageMap[815797001] = GlobalEntityEnum.S_FIRE_HANDLE2;
            lineCollection[GlobalEntityEnum.S_FIRE_HANDLE2] = new int[] { 1, 0, 2 };
            messageMap[815808513] = GlobalEntityEnum.S_FIRE_BELL_CUTOUT;
            messageMap[1348473601] = GlobalEntityEnum.S_MIP_GEAR;
            lineCollection[GlobalEntityEnum.S_MIP_GEAR] = new int[] { 1, 0, 2 };
            // 814752515 is 0x30902303, in the RudderTrim area; it has no colorID entry either.
            messageMap[814752515] = GlobalEntityEnum.S_RUDDER_TRIM;
            lineCollection[GlobalEntityEnum.S_RUDDER_TRIM] = new int[] { 1, 0, 2 };
            messageMap[814748417] = GlobalEntityEnum.S_AILERON_TRIM;
            lineCollection[GlobalEntityEnum.S_AILERON_TRIM] = new int[] { 1, 0, 2 };
            messageMap[1349526785] = GlobalEntityEnum.S_MIP_MAIN_DU_CAPT;
            // Five positions: 0 and 1 swap, and 2, 3 and 4 keep their values.
            lineCollection[GlobalEntityEnum.S_MIP_MAIN_DU_CAPT] = new int[] { 1, 0, 2, 3, 4, };
            messageMap[1349526274] = GlobalEntityEnum.S_MIP_LOWER_DU_CAPT;
            lineCollection[GlobalEntityEnum.S_MIP_LOWER_DU_CAPT] = new int[] { 2, 0, 1 };
            messageMap[1349526275] = GlobalEntityEnum.S_MIP_LOWER_DU_FO;
            lineCollection[GlobalEntityEnum.S_MIP_LOWER_DU_FO] = new int[] { 1, 0, 2 };
            messageMap[1349526788] = GlobalEntityEnum.S_MIP_MAIN_DU_FO;
            // The first officer's mapping runs the other way from the captain's: reported 0 stores
            // 4, 1 stores 3, 2 stays 2, 3 stores 0, and 4 stores 1.
            lineCollection[GlobalEntityEnum.S_MIP_MAIN_DU_FO] = new int[] { 4, 3, 2, 0, 1 };
            messageMap[1349533697] = GlobalEntityEnum.S_MFD_ENG;
            messageMap[1349533698] = GlobalEntityEnum.S_MFD_SYS;
            messageMap[1350582273] = GlobalEntityEnum.S_GPWS_SYS_TEST;
            messageMap[1350570497] = GlobalEntityEnum.S_GPWS_FLAP_INHIBIT;
            messageMap[1350570498] = GlobalEntityEnum.S_GPWS_GEAR_INHIBIT;
            messageMap[1350570499] = GlobalEntityEnum.S_GPWS_TERRAIN_INHIBIT;
            messageMap[1343235587] = GlobalEntityEnum.S_MIP_AUTOBRAKE;
            // Six positions: only 0 and 1 swap; a reported 6 or higher is stored raw.
            lineCollection[GlobalEntityEnum.S_MIP_AUTOBRAKE] = new int[] { 1, 0, 2, 3, 4, 5 };
            messageMap[1343230721] = GlobalEntityEnum.S_MIP_FUELFLOW;
            lineCollection[GlobalEntityEnum.S_MIP_FUELFLOW] = new int[] { 1, 0, 2 };
            messageMap[1343235073] = GlobalEntityEnum.S_MIP_N1_SET;
            lineCollection[GlobalEntityEnum.S_MIP_N1_SET] = new int[] { 2, 1, 0, 3, };
            messageMap[1343235842] = GlobalEntityEnum.S_MIP_SPDREF;
            // Reported 0 stores 6, 1 stores 3, 2 stores 0, 3 stores 1, 4 stores 2 and 5 stores 4.
            // No reported position stores 5.
            lineCollection[GlobalEntityEnum.S_MIP_SPDREF] = new int[] { 6, 3, 0, 1, 2, 4 };
            messageMap[1351619329] = GlobalEntityEnum.S_MIP_LIGHTTEST;
            lineCollection[GlobalEntityEnum.S_MIP_LIGHTTEST] = new int[] { 1, 0, 2 };
            // 809510401 is 0x30402601, whose prefix 0x30400000 is the transponder's colorID key.
            // ConnectMenu offers the event to that object first, and this entry is only reached
            // when the object's BatchBuildStub returns false.
            messageMap[809510401] = GlobalEntityEnum.S_XPDR_MODE;
            // Reported 0 stores 5 and 1 stores 0. No reported position stores 1, and a reported 5
            // or higher is stored raw.
            lineCollection[GlobalEntityEnum.S_XPDR_MODE] = new int[] { 5, 0, 2, 3, 4 };
            messageMap[809517057] = GlobalEntityEnum.S_XPDR_IDENT;
            messageMap[809505538] = GlobalEntityEnum.S_TCAS_VERT_RANGE;
            lineCollection[GlobalEntityEnum.S_TCAS_VERT_RANGE] = new int[] { 2, 0, 1 };
            messageMap[809509890] = GlobalEntityEnum.S_TCAS_HOR_RANGE;
            // Reported 0 stores 1, 1 stores 2, 2 stores 3 and 3 stores 0.
            lineCollection[GlobalEntityEnum.S_TCAS_HOR_RANGE] = new int[] { 1, 2, 3, 0 };
            messageMap[809505281] = GlobalEntityEnum.S_XPDR_SELECTOR;
            lineCollection[GlobalEntityEnum.S_XPDR_SELECTOR] = new int[] { 1, 0 };
            // 808460801 is 0x30302201 and 812655105 is 0x30702201, so the ADF radio objects see
            // these events before this table does.
            messageMap[808460801] = GlobalEntityEnum.S_RADIO_ADF1_MODE;
            lineCollection[GlobalEntityEnum.S_RADIO_ADF1_MODE] = new int[] { 1, 0 };
            messageMap[812655105] = GlobalEntityEnum.S_RADIO_ADF2_MODE;
            lineCollection[GlobalEntityEnum.S_RADIO_ADF2_MODE] = new int[] { 1, 0 };
            // 547373057 is 0x20A04001, in the AftOverhead range.
            messageMap[547373057] = GlobalEntityEnum.S_OH_MACH_WARNING_TEST_1;
            messageMap[547373058] = GlobalEntityEnum.S_OH_MACH_WARNING_TEST_2;
            messageMap[548421633] = GlobalEntityEnum.S_OH_STALL_TEST_1;
            messageMap[548421634] = GlobalEntityEnum.S_OH_STALL_TEST_2;
            messageMap[544220161] = GlobalEntityEnum.S_OH_IRS_SEL_L;
            // {1, 2, 0, 3}: reported 0 stores 1, 1 stores 2, 2 stores 0, and 3 stays 3.
            lineCollection[GlobalEntityEnum.S_OH_IRS_SEL_L] = new int[] { 1, 2, 0, 3 };
            messageMap[544220162] = GlobalEntityEnum.S_OH_IRS_SEL_R;
            lineCollection[GlobalEntityEnum.S_OH_IRS_SEL_R] = new int[] { 1, 2, 0, 3 };
            messageMap[1346380545] = GlobalEntityEnum.S_MIP_CHRONO_CAPT_ALTERNATE;
            // Three positions in reverse order: reported 0 stores 2, 1 stays 1, and 2 stores 0.
            lineCollection[GlobalEntityEnum.S_MIP_CHRONO_CAPT_ALTERNATE] = new int[] { 2, 1, 0 };
            messageMap[1346387969] = GlobalEntityEnum.S_MIP_CHRONO_CAPT_CHR;
            messageMap[1346387970] = GlobalEntityEnum.S_MIP_CHRONO_CAPT_DATE_TIME;
            messageMap[1347429121] = GlobalEntityEnum.S_MIP_CHRONO_FO_ALTERNATE;
            lineCollection[GlobalEntityEnum.S_MIP_CHRONO_FO_ALTERNATE] = new int[] { 2, 1, 0 };
            messageMap[1347436545] = GlobalEntityEnum.S_MIP_CHRONO_FO_CHR;
            messageMap[1347436546] = GlobalEntityEnum.S_MIP_CHRONO_FO_DATE_TIME;
            // 1356873729 is 0x50E04001, in the Controls range.
            messageMap[1356873729] = GlobalEntityEnum.S_YOKE_AP_DISCONNECT_CAPT;
            messageMap[1356862209] = GlobalEntityEnum.S_ELEV_TRIM;
            lineCollection[GlobalEntityEnum.S_ELEV_TRIM] = new int[] { 1, 0, 2 };
            // handlerSet holds the analog inputs. ConnectMenu divides their raw value by 0x7FFF
            // rather than storing a position, so these addresses must not also appear in
            // messageMap, which is checked after handlerSet.
            handlerSet[1356878849] = GlobalEntityEnum.A_FC_AILERON_CAPT;
            handlerSet[1356878850] = GlobalEntityEnum.A_FC_ELEVATOR_CAPT;
            handlerSet[1357927425] = GlobalEntityEnum.A_FC_RUDDER_CAPT;
            handlerSet[1357927428] = GlobalEntityEnum.A_FC_RUDDER_FO;
            handlerSet[1357927170] = GlobalEntityEnum.A_FC_TOEBRAKE_LEFT_CAPT;
            handlerSet[1357927171] = GlobalEntityEnum.A_FC_TOEBRAKE_RIGHT_CAPT;
            handlerSet[1357927173] = GlobalEntityEnum.A_FC_TOEBRAKE_LEFT_FO;
            handlerSet[1357927174] = GlobalEntityEnum.A_FC_TOEBRAKE_RIGHT_FO;
            handlerSet[1358976001] = GlobalEntityEnum.A_FC_TILLER_CAPT;
            handlerSet[1361073153] = GlobalEntityEnum.A_FC_TILLER_FO;
            // previousCancel and categoryInstance go the other way, from entity to hardware address,
            // because they drive outputs. An entity with no entry here has no lamp on the panel.
            previousCancel[GlobalEntityEnum.I_OH_PRES_AUTO_FAIL] = 270016769;
            // A lamp is on when setGlobalOutput writes 0xFF to its address and off when it writes
            // 0. RegisterSelection writes 0 to every address in this table when closing.
            previousCancel[GlobalEntityEnum.I_OH_PRES_OFFSCHED] = 270016770;
            previousCancel[GlobalEntityEnum.I_OH_PRES_ALTN] = 270017283;
            previousCancel[GlobalEntityEnum.I_OH_PRES_MANUAL] = 270017284;
            previousCancel[GlobalEntityEnum.I_OH_DUALBLEED] = 271065345;
            previousCancel[GlobalEntityEnum.I_OH_RAMDOOR_L] = 271066114;
            previousCancel[GlobalEntityEnum.I_OH_RAMDOOR_R] = 271066115;
            previousCancel[GlobalEntityEnum.I_OH_PACK_L] = 271065348;
            previousCancel[GlobalEntityEnum.I_OH_PACK_R] = 271065349;
            previousCancel[GlobalEntityEnum.I_OH_WINGBODY_OVT_L] = 271065350;
            previousCancel[GlobalEntityEnum.I_OH_WINGBODY_OVT_R] = 271065351;
            previousCancel[GlobalEntityEnum.I_OH_BLEED_TRIP_L] = 271065352;
            previousCancel[GlobalEntityEnum.I_OH_BLEED_TRIP_R] = 271065353;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_FWD_ENTRY] = 274211073;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_FWD_SERVICE] = 274211074;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_LEFT_FWD_OVERWING] = 274211075;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_RIGHT_FWD_OVERWING] = 274211076;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_FWD_CARGO] = 274211077;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_EQUIP] = 274211078;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_LEFT_AFT_OVERWING] = 274211079;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_RIGHT_AFT_OVERWING] = 274211080;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_AFT_CARGO] = 274211081;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_AFT_ENTRY] = 274211082;
            previousCancel[GlobalEntityEnum.I_OH_DOOR_AFT_SERVICE] = 274211083;
            previousCancel[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_OVHT_1] = 275259649;
            previousCancel[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_OVHT_2] = 275259650;
            previousCancel[GlobalEntityEnum.I_OH_ENG_HYD_PUMP_L] = 275259651;
            previousCancel[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_2] = 275259652;
            previousCancel[GlobalEntityEnum.I_OH_ELEC_HYD_PUMP_1] = 275259653;
            previousCancel[GlobalEntityEnum.I_OH_ENG_HYD_PUMP_R] = 275259654;
            previousCancel[GlobalEntityEnum.I_OH_COWL_AI_L] = 276308225;
            previousCancel[GlobalEntityEnum.I_OH_COWL_AI_R] = 276308226;
            previousCancel[GlobalEntityEnum.I_OH_WAI_VALVE_L] = 276308995;
            previousCancel[GlobalEntityEnum.I_OH_WAI_VALVE_R] = 276308996;
            previousCancel[GlobalEntityEnum.I_OH_COWL_VALVE_L] = 276308997;
            previousCancel[GlobalEntityEnum.I_OH_COWL_VALVE_R] = 276308998;
            previousCancel[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SL] = 277356801;
            previousCancel[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FL] = 277356802;
            previousCancel[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FR] = 277356803;
            previousCancel[GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SR] = 277356804;
            previousCancel[GlobalEntityEnum.I_OH_WINDOW_HEAT_SL] = 277357317;
            previousCancel[GlobalEntityEnum.I_OH_WINDOW_HEAT_FL] = 277357318;
            previousCancel[GlobalEntityEnum.I_OH_WINDOW_HEAT_FR] = 277357319;
            previousCancel[GlobalEntityEnum.I_OH_WINDOW_HEAT_SR] = 277357320;
            previousCancel[GlobalEntityEnum.I_OH_CAPT_PITOT] = 277356809;
            previousCancel[GlobalEntityEnum.I_OH_CO_PITOT] = 277356810;
            previousCancel[GlobalEntityEnum.I_OH_ELEV_PITOT1] = 277356811;
            previousCancel[GlobalEntityEnum.I_OH_ELEV_PITOT2] = 277356812;
            previousCancel[GlobalEntityEnum.I_OH_ALPHA_VANE1] = 277356813;
            previousCancel[GlobalEntityEnum.I_OH_ALPHA_VANE2] = 277356814;
            previousCancel[GlobalEntityEnum.I_OH_TEMP_PROBE] = 277356815;
            previousCancel[GlobalEntityEnum.I_OH_AUX_PITOT] = 277356816;
            previousCancel[GlobalEntityEnum.I_OH_DRIVE1] = 280502529;
            previousCancel[GlobalEntityEnum.I_OH_STDBY_POWER_OFF] = 280502530;
            previousCancel[GlobalEntityEnum.I_OH_DRIVE2] = 280502531;
            previousCancel[GlobalEntityEnum.I_OH_GROUND_POWER_AVAILABLE] = 280503300;
            previousCancel[GlobalEntityEnum.I_OH_TRANS_OFF1] = 280502533;
            previousCancel[GlobalEntityEnum.I_OH_TRANS_OFF2] = 280502534;
            previousCancel[GlobalEntityEnum.I_OH_SOURCE_OFF1] = 280502535;
            previousCancel[GlobalEntityEnum.I_OH_SOURCE_OFF2] = 280502536;
            previousCancel[GlobalEntityEnum.I_OH_GEN_BUS_OFF1] = 280503305;
            previousCancel[GlobalEntityEnum.I_OH_APU_GEN_OFF] = 280503306;
            previousCancel[GlobalEntityEnum.I_OH_GEN_BUS_OFF2] = 280503307;
            previousCancel[GlobalEntityEnum.I_OH_BATT_DISCHARGE] = 281551105;
            previousCancel[GlobalEntityEnum.I_OH_TR_UNIT] = 281551106;
            previousCancel[GlobalEntityEnum.I_OH_ELEC] = 281551107;
            previousCancel[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_L] = 282600449;
            previousCancel[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_L] = 282600450;
            previousCancel[GlobalEntityEnum.I_OH_ENG_VALVE_CLOSED_R] = 282600451;
            previousCancel[GlobalEntityEnum.I_OH_SPAR_VALVE_CLOSED_R] = 282600452;
            previousCancel[GlobalEntityEnum.I_OH_FILTER_BYPASS1] = 282600453;
            previousCancel[GlobalEntityEnum.I_OH_CROSSFEED] = 282600454;
            previousCancel[GlobalEntityEnum.I_OH_FILTER_BYPASS2] = 282600455;
            previousCancel[GlobalEntityEnum.I_OH_FUEL_PUMP_CL] = 282599688;
            previousCancel[GlobalEntityEnum.I_OH_FUEL_PUMP_CR] = 282599689;
            previousCancel[GlobalEntityEnum.I_OH_FUEL_PUMP_LA] = 282599690;
            previousCancel[GlobalEntityEnum.I_OH_FUEL_PUMP_LF] = 282599691;
            previousCancel[GlobalEntityEnum.I_OH_FUEL_PUMP_RF] = 282599692;
            previousCancel[GlobalEntityEnum.I_OH_FUEL_PUMP_RA] = 282599693;
            previousCancel[GlobalEntityEnum.I_OH_APU_MAINT] = 284697601;
            previousCancel[GlobalEntityEnum.I_OH_APU_LOW_OIL_PRESSURE] = 284696834;
            previousCancel[GlobalEntityEnum.I_OH_APU_FAULT] = 284696835;
            previousCancel[GlobalEntityEnum.I_OH_APU_OVERSPEED] = 284696836;
            previousCancel[GlobalEntityEnum.I_OH_HYD_STBY_LOW_QUANT] = 286793985;
            previousCancel[GlobalEntityEnum.I_OH_HYD_STBY_LOW_PRESS] = 286793986;
            previousCancel[GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_A] = 286793988;
            previousCancel[GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_B] = 286793989;
            previousCancel[GlobalEntityEnum.I_OH_FEEL_DIFF_PRESS] = 286793990;
            previousCancel[GlobalEntityEnum.I_OH_SPEED_TRIM] = 286793991;
            previousCancel[GlobalEntityEnum.I_OH_MACH_TRIM] = 286793992;
            previousCancel[GlobalEntityEnum.I_OH_AUTO_SLAT] = 286793993;
            previousCancel[GlobalEntityEnum.I_OH_YAW_DAMPER] = 286793994;
            previousCancel[GlobalEntityEnum.I_OH_EQUIP_COOLING_SUPPLY] = 290988289;
            previousCancel[GlobalEntityEnum.I_OH_EQUIP_COOLING_EXHAUST] = 290988290;
            previousCancel[GlobalEntityEnum.I_OH_EMERG_EXIT_LIGHTS] = 292036865;
            previousCancel[GlobalEntityEnum.I_OH_CALL] = 292037634;
            // 1078468871 is 0x40482107, in the UpperMainMIP range like the switches at 0x40404001.
            previousCancel[GlobalEntityEnum.I_MC_CP] = 1078468871;
            previousCancel[GlobalEntityEnum.I_FW_CP] = 1078469128;
            previousCancel[GlobalEntityEnum.I_MC_FLT_CONT] = 1078468865;
            previousCancel[GlobalEntityEnum.I_MC_IRS] = 1078468866;
            previousCancel[GlobalEntityEnum.I_MC_FUEL] = 1078468867;
            previousCancel[GlobalEntityEnum.I_MC_ELEC] = 1078468868;
            previousCancel[GlobalEntityEnum.I_MC_APU] = 1078468869;
            previousCancel[GlobalEntityEnum.I_MC_OVHT] = 1078468870;
            previousCancel[GlobalEntityEnum.I_MC_FO] = 1079517447;
            previousCancel[GlobalEntityEnum.I_FW_FO] = 1079517704;
            previousCancel[GlobalEntityEnum.I_MC_ANTIICE] = 1079517441;
            previousCancel[GlobalEntityEnum.I_MC_HYDRAULICS] = 1079517442;
            previousCancel[GlobalEntityEnum.I_MC_DOORS] = 1079517443;
            previousCancel[GlobalEntityEnum.I_MC_ENG] = 1079517444;
            previousCancel[GlobalEntityEnum.I_MC_OVERHEAD] = 1079517445;
            previousCancel[GlobalEntityEnum.I_MC_AIRCOND] = 1079517446;
            previousCancel[GlobalEntityEnum.I_MIP_ASA_APA_1] = 1344807169;
            previousCancel[GlobalEntityEnum.I_MIP_ASA_APR_1] = 1344807426;
            previousCancel[GlobalEntityEnum.I_MIP_ASA_ATA_1] = 1344807171;
            previousCancel[GlobalEntityEnum.I_MIP_ASA_ATR_1] = 1344807428;
            previousCancel[GlobalEntityEnum.I_MIP_ASA_FMC_1] = 1344807173;
            previousCancel[GlobalEntityEnum.I_MIP_ASA_APA_2] = 1345855745;
            previousCancel[GlobalEntityEnum.I_MIP_ASA_APR_2] = 1345856002;
            previousCancel[GlobalEntityEnum.I_MIP_ASA_ATA_2] = 1345855747;
            previousCancel[GlobalEntityEnum.I_MIP_ASA_ATR_2] = 1345856004;
            previousCancel[GlobalEntityEnum.I_MIP_ASA_FMC_2] = 1345855749;
            previousCancel[GlobalEntityEnum.I_FIRE_ENG_1_OVT] = 816324868;
            previousCancel[GlobalEntityEnum.I_FIRE_ENG_2_OVT] = 816324873;
            previousCancel[GlobalEntityEnum.I_FIRE_WHEEL_WELL_OVT] = 816324869;
            previousCancel[GlobalEntityEnum.I_FIRE_FAULT] = 816324870;
            previousCancel[GlobalEntityEnum.I_FIRE_APU_DET_INOPT] = 816324871;
            previousCancel[GlobalEntityEnum.I_FIRE_APU_BOTTLE_DISCHARGE] = 816324872;
            previousCancel[GlobalEntityEnum.I_FIRE_L_BOTTLE_DISCHARGE] = 816324874;
            previousCancel[GlobalEntityEnum.I_FIRE_R_BOTTLE_DISCHARGE] = 816324875;
            previousCancel[GlobalEntityEnum.I_FIRE_TEST_L] = 816325388;
            previousCancel[GlobalEntityEnum.I_FIRE_TEST_R] = 816325389;
            previousCancel[GlobalEntityEnum.I_FIRE_TEST_APU] = 816325390;
            previousCancel[GlobalEntityEnum.I_FIRE_1] = 816325121;
            previousCancel[GlobalEntityEnum.I_FIRE_APU] = 816325122;
            previousCancel[GlobalEntityEnum.I_FIRE_2] = 816325123;
            previousCancel[GlobalEntityEnum.I_XPDR_ATC_1] = 810034433;
            previousCancel[GlobalEntityEnum.I_XPDR_ATC_2] = 810034434;
            previousCancel[GlobalEntityEnum.I_MIP_GEAR_LEFT_TRANSIT] = 1349001731;
            previousCancel[GlobalEntityEnum.I_MIP_GEAR_NOSE_TRANSIT] = 1349001729;
            previousCancel[GlobalEntityEnum.I_MIP_GEAR_RIGHT_TRANSIT] = 1349001733;
            previousCancel[GlobalEntityEnum.I_MIP_GEAR_LEFT_DOWN] = 1349001988;
            previousCancel[GlobalEntityEnum.I_MIP_GEAR_NOSE_DOWN] = 1349001986;
            previousCancel[GlobalEntityEnum.I_MIP_GEAR_RIGHT_DOWN] = 1349001990;
            previousCancel[GlobalEntityEnum.I_MIP_GPWS_INOP] = 1351098881;
            previousCancel[GlobalEntityEnum.I_MIP_LE_FLAP_TRANSIT] = 1353195777;
            previousCancel[GlobalEntityEnum.I_MIP_LE_FLAP_EXT] = 1353196290;
            previousCancel[GlobalEntityEnum.I_MIP_AUTOBRAKE_DISARM] = 1343758593;
            previousCancel[GlobalEntityEnum.I_MIP_ANTI_SKID_INOP] = 1343758594;
            // 1475879169 is 0x57F81001 minus a few thousand, so it lies above every range listed
            // in EHIDIDEnum; it is written by address only and is never masked against a prefix.
            previousCancel[GlobalEntityEnum.I_MIP_BELOW_GS_CP] = 1475879169;
            previousCancel[GlobalEntityEnum.I_MIP_SPEEDBRAKE_DO_NOT_ARM] = 1475879170;
            previousCancel[GlobalEntityEnum.I_MIP_SPOILER_ARMED] = 1475879683;
            previousCancel[GlobalEntityEnum.I_MIP_STAB_OUT_OF_TRIM] = 1475879172;
            previousCancel[GlobalEntityEnum.I_MIP_SPOILER_EXTEND] = 1475879685;
            previousCancel[GlobalEntityEnum.I_MIP_BELOW_GS_FO] = 1475879175;
            previousCancel[GlobalEntityEnum.I_OH_PASS_OXY_ON] = 541597953;
            previousCancel[GlobalEntityEnum.I_OH_GEAR_LEFT_DOWN] = 553132801;
            previousCancel[GlobalEntityEnum.I_OH_GEAR_RIGHT_DOWN] = 553132802;
            previousCancel[GlobalEntityEnum.I_OH_GEAR_NOSE_DOWN] = 553132803;
            previousCancel[GlobalEntityEnum.I_OH_PSEU] = 553132289;
            previousCancel[GlobalEntityEnum.I_OH_ELT] = 542646529;
            previousCancel[GlobalEntityEnum.I_OH_REVERSER1] = 540549377;
            previousCancel[GlobalEntityEnum.I_OH_ENGINE_CONTROL1] = 540549378;
            previousCancel[GlobalEntityEnum.I_OH_REVERSER2] = 540549379;
            previousCancel[GlobalEntityEnum.I_OH_ENGINE_CONTROL2] = 540549380;
            previousCancel[GlobalEntityEnum.I_OH_EEC1] = 540550401;
            previousCancel[GlobalEntityEnum.I_OH_EEC2] = 540550402;
            previousCancel[GlobalEntityEnum.I_OH_FLIGHT_REC] = 547889409;
            previousCancel[GlobalEntityEnum.I_OH_GPS] = 544743681;
            previousCancel[GlobalEntityEnum.I_OH_IRS_ONDC_L] = 544743682;
            previousCancel[GlobalEntityEnum.I_OH_IRS_FAULT_L] = 544743683;
            previousCancel[GlobalEntityEnum.I_OH_IRS_DCFAIL_L] = 544743684;
            previousCancel[GlobalEntityEnum.I_OH_IRS_ONDC_R] = 544743685;
            previousCancel[GlobalEntityEnum.I_OH_IRS_FAULT_R] = 544743686;
            previousCancel[GlobalEntityEnum.I_OH_IRS_DCFAIL_R] = 544743687;
            previousCancel[GlobalEntityEnum.I_OH_IRS_ALIGN_L] = 544744705;
            previousCancel[GlobalEntityEnum.I_OH_IRS_ALIGN_R] = 544744706;
            // Solenoid outputs. setGlobalGate writes 1 or 0 to these addresses.
            categoryInstance[GlobalEntityEnum.B_STARTER_PB_SOLENOID_1] = 289968129;
            categoryInstance[GlobalEntityEnum.B_STARTER_PB_SOLENOID_2] = 289968130;
            // Publishing the instance as the last step means DisableActivity never returns a
            // half-filled object.
            namesAvailable = this;
        }

        /// <summary>
        /// Retry loop. On each pass it either connects when no client exists or checks whether the
        /// reader thread has died, then sleeps one second. The do-while form always makes at least
        /// one pass, and the loop only checks containerSet after the sleep, so a stop takes effect
        /// within about a second.
        /// </summary>
        private void AddOutline() {
            do {

                if (dataHandle == null) {

                    try {
                        Log.log("Assistant","Trying to connect to Input System",false);
                        // The TcpClient constructor connects synchronously and throws on failure,
                        // so the catch below handles an unreachable host. If the connect succeeds,
                        // BatchBuildXmlFile takes ownership of the client.
                        BatchBuildXmlFile( new TcpClient (uriInitialized,idPosition));
                        Log.log("Assistant","Connected to Input System",false);
                        DiskSet.GenerateAssistant(activeLine,"Connected to Input System " + uriInitialized  + " port " + idPosition,false);
                    } catch (Exception e) {
                        // Shows the failure on the status node and marks that an attempt failed.
                        // dataHandle stays null, so the next pass tries again.
                        DiskSet.GenerateAssistant(activeLine,"Unable to connect to Input System. Error : " + e.Message,true);
                        this.idLength = true; 
                    }
                } else {
                    // Handles a reader thread that ended while dataHandle was still set. Clearing
                    // the client here makes the next pass reconnect.
                    if (!generatorInstance.IsAlive) {
                        // connection lost
                        dataHandle = null;
                        // Passing through the property setter notifies Hal and lockMap subscribers
                        // of the loss.
                        timerAvailable = false;
                    }
                }

                // One attempt per second at most, whether or not the last one succeeded.
                Thread.Sleep(1000);
            } while (!containerSet);
         }



         #region Readers and writers for protocol.
         /// <summary>
         /// Read and write unsigned and signed stuff in our network encoding in the protocol.
         /// </summary>
        private void BatchBuildXmlFile(TcpClient parentVersion) {
            
            // Must be stored first, because UnregisterToolbar returns without sending while
            // dataHandle is null, and CloseWindow below sends through it.
            this.dataHandle = parentVersion;

            generatorInstance = new Thread(HideSolution);
            generatorInstance.IsBackground = true;
            generatorInstance.Name = "Assistant Reader Thread";
            // Reader and writer must both exist before the reader thread starts and before
            // CloseWindow writes, so every reply and every registration packet has its stream.
            addressHandle = new BinaryReader(parentVersion.GetStream());
            queryInstance= new BinaryWriter(parentVersion.GetStream());
            // The reader starts before the registration packets go out, so replies such as the
            // device list are consumed as soon as they arrive.
            generatorInstance.Start();
            
            // Registration happens before the state flips to connected, so listeners reacting to
            // timerAvailable find the server already registered.
            CloseWindow ();

            timerAvailable = true;

        }

        
        /// <summary>
        /// Reads a 16-bit big-endian value and converts it to host order; for example the bytes 00
        /// 81 give 0x0081.
        /// </summary>
        private Int16 TestPciture() {
            return IPAddress.NetworkToHostOrder(addressHandle.ReadInt16());
        }

        /// <summary>
        /// Reinterprets the signed value as unsigned, so -1 becomes 65535.
        /// </summary>
        private UInt16 OpenOptions() {
            return (UInt16)TestPciture();
        }

        /// <summary>
        /// Same reinterpretation for 32 bits: -1 becomes 4294967295.
        /// </summary>
        private UInt32 DisconnectReference() {
            return (UInt32) SelectAction();
        }
        /// <summary>
        /// BinaryReader throws at end of stream, which is how HideSolution learns that the
        /// connection has closed.
        /// </summary>
        private Int32 SelectAction() {
            return IPAddress.NetworkToHostOrder(addressHandle.ReadInt32());
        }
        
        /// <summary>
        /// Writes a protocol packet, as given arguments
        /// </summary>
        private void UnregisterToolbar(params Object[] parentVersion) {
            // Serialises each argument by its runtime type: UInt16 as 2 bytes, Int32 and UInt32 as
            // 4 bytes, all big-endian, and strings as ASCII plus a zero byte; arguments of any
            // other type add nothing. Example: (UInt16)0x101, (UInt16)8, (UInt32)0x10000000 gives
            // 01 01 00 08 10 00 00 00, eight bytes, matching the length field.
            if (dataHandle==null) return;
            // While disconnected, packets are dropped, not queued. Outputs sent before a reconnect
            // are lost unless their sender repeats them.
            if ((dataHandle != null && !dataHandle.Connected)||queryInstance == null) return;
            try {
                List<byte> message= new List<byte>();
                foreach (Object u1 in parentVersion) {
                    // A boxed value only matches its exact type, so a boxed Int32 is not taken as
                    // UInt16. This is why every caller casts each argument explicitly.
                    if ((u1 as UInt16?) != null) {
                        // HostToNetworkOrder followed by GetBytes gives big-endian bytes on any
                        // host byte order.
                        message.AddRange(BitConverter.GetBytes((UInt16)IPAddress.HostToNetworkOrder((Int16)(UInt16) u1)));
                        continue;
                    }
                    if ((u1 as Int32?) != null) {
                        message.AddRange(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int32) u1)));
                        continue;
                    }
                    if ((u1 as UInt32?) != null) {
                        message.AddRange(BitConverter.GetBytes((UInt32)IPAddress.HostToNetworkOrder((Int32)(UInt32) u1)));
                        continue;
                    }
                    if (u1 as String  != null) {
                        // Encoding.ASCII turns characters outside ASCII into '?'. The zero byte
                        // ends the string, so the packet length must count one byte more than the
                        // text.
                        message.AddRange(System.Text.Encoding.ASCII.GetBytes((String) u1));
                        message.Add(0);
                    }
                }

                // The whole packet goes out in one write and is flushed at once.
                queryInstance.Write(message.ToArray());
                queryInstance.Flush();
            } catch (Exception e) {
                Log.log("Assistant",e);
            }

        }

        #endregion
        #region Input System protocol

        #region Protocol
        /// <summary>
        /// Input System protocol, a binary protocol over TCP.
        /// 
        /// Inside a packet, all numbers bigger than one byte are encoded in network order.
        /// 
        /// A packet starts with Protocol (16bits) and Packet Length (16 bits). All lengths in the packet are in bytes. 
        /// Packets with a protocol number that is not handled are skipped by their length.
        /// </summary>

        enum EHIDProtocolEnum
        {
           /// <summary>
           /// These values are the first 16-bit field of each packet and are cast to UInt16 when
           /// sent and compared.
           /// </summary>
           RegisterForInput = 0x101,
            DeviceChange = 0x0181, // Server sends this on device connect or disconnect.
            RegisterForConnect = 0x103,
            /// <summary>
            /// Sent by BuildMemory with a header only; the server replies with DeviceList.
            /// </summary>
            GetAllObjects = 0x203,
            /// <summary>
            /// HideSolution reads this reply's payload as a run of 32-bit addresses.
            /// </summary>
            DeviceList = 0x0281, // Reply with a list of objects from device
            QueryAirplane = 0x302,
            GetObjectValue = 0x03, // Gets the device object's value
            /// <summary>
            /// TestNetwork sends zero-terminated text with this code.
            /// </summary>
            SetDisplayValue = 0x02,
            /// <summary>
            /// DisposeDialog sends a 32-bit address and a 32-bit value with this code, 12 bytes in
            /// all.
            /// </summary>
            SetObjectValue = 0x01,
            /// <summary>
            /// Payload is a 32-bit address followed by a signed 32-bit value, both passed to
            /// ConnectMenu.
            /// </summary>
            InputEvent = 0x0081, // On change, a device will report.
            AddVirtualObject = 0x0403
        };

        /// <summary>
        /// Address prefixes of the panels. Object addresses in the tables above fall inside these
        /// ranges, and the radio entries equal the colorID keys.
        /// </summary>
        internal enum EHIDIDEnum
        {
            Overhead = 0x10000000, // Overhead Panel
            AftOverhead = 0x20000000, // Aft Overhead Panel
            UpperMainMIP = 0x40000000,  // Upper Main MIP Panel
            LowerMainMIP = 0x50000000, // Lower Main MIP Panel
            FirePanel = 0x30A00000, // Fire Panel
            Nav1 = 0x30100000,
            Nav2 = 0x30500000,
            Com1 = 0x30200000,
            Com2 = 0x30600000,
            Adf1 = 0x30300000, // Adf1
            Adf2 = 0x30700000, // Adf2
            RudderTrim = 0x30900000,
            Xpdr = 0x30400000, // Transponder
            Tiller = 0x51005401,
            Controls = 0x50E00000
        };

        /// <summary>
        /// Length 8 is the 4-byte header plus one 32-bit address.
        /// </summary>
        private void RegisterActivator(EHIDIDEnum parentVersion) { UnregisterToolbar((UInt16)EHIDProtocolEnum.RegisterForInput, (UInt16)8, (UInt32)parentVersion);  }
        /// <summary>
        /// Length 12 is the header plus address plus value. The bool parameter is not written into
        /// the packet.
        /// </summary>
        private void DisposeDialog(UInt32 parentVersion, Int32 propStoreLength, bool keywordsMap=false) { UnregisterToolbar((UInt16)EHIDProtocolEnum.SetObjectValue, (UInt16)12, (UInt32)parentVersion, (Int32)propStoreLength);  }
        /// <summary>
        /// Length is 4 header bytes, 4 address bytes, the text and its zero byte. For example
        /// "12:34" gives 9 + 5 = 14. Text.Length counts characters, and this matches the byte count
        /// because ASCII uses one byte per character.
        /// </summary>
        internal void TestNetwork(UInt32 parentVersion, String propStoreLength) { UnregisterToolbar((UInt16)EHIDProtocolEnum.SetDisplayValue, (UInt16)(9 + propStoreLength.Length), (UInt32)parentVersion, (String)propStoreLength); }
        private void ChangeBitmap(EHIDIDEnum parentVersion) { UnregisterToolbar((UInt16)EHIDProtocolEnum.AddVirtualObject, (UInt16)8, (UInt32)parentVersion); }
        /// <summary>
        /// Asks the server for one object's current value, which comes back as an ordinary
        /// InputEvent.
        /// </summary>
        private void DisconnectStub(EHIDIDEnum parentVersion) { UnregisterToolbar((UInt16)EHIDProtocolEnum.GetObjectValue, (UInt16)8, (UInt32)parentVersion); }
        /// <summary>
        /// Registration sequence run on each connect. It sends a header-only RegisterForConnect,
        /// registers each prefix in containerCache for input, requests the object list, lets every
        /// radio object send its own setup, and then writes 0x0FFFFFFF to a fixed set of addresses.
        /// It runs again after every reconnect, so the panels are set up again without a restart.
        /// </summary>
        private void CloseWindow() {  UnregisterToolbar((UInt16)EHIDProtocolEnum.RegisterForConnect, (UInt16)4); 
            foreach (EHIDIDEnum u in containerCache) {
                RegisterActivator(u);
            }
            BuildMemory();
            // Each radio object receives this driver in its constructor and sends its own packets
            // from SearchConnection.
            foreach (DiskAttribute f in colorID.Values) {
                f.SearchConnection();
            }
            

            // The last two addresses in this list are the chronograph hand addresses that process
            // later overwrites on every call.
            DisposeDialog(0x10F81001, 0x0FFFFFFF);
            DisposeDialog(0x10D81002, 0x0FFFFFFF);
            DisposeDialog(0x10281001, 0x0FFFFFFF);
            DisposeDialog(0x10181001, 0x0FFFFFFF);
            DisposeDialog(0x11081001, 0x0FFFFFFF);
            DisposeDialog(0x11081001, 0x0FFFFFFF);
            DisposeDialog(0x10381001, 0x0FFFFFFF);
            DisposeDialog(0x50A81001, 0x0FFFFFFF);
            DisposeDialog(0x50B81001, 0x0FFFFFFF);
            DisposeDialog(0x50481101, 0x0FFFFFFF);
            DisposeDialog(0x50581101, 0x0FFFFFFF);
        }
        /// <summary>
        /// Header-only request. It is sent once during registration and again whenever the server
        /// reports a DeviceChange.
        /// </summary>
        private void BuildMemory() { UnregisterToolbar((UInt16) EHIDProtocolEnum.GetAllObjects,  (UInt16)4); }
        #endregion

        #region Console HID state control
        /// <summary>
        /// Reader loop: reads a 4-byte header, then handles the payload by protocol code until a
        /// read throws. The exception then ends the thread, clears the connection and flips
        /// timerAvailable, which makes the connect loop reconnect.
        /// </summary>
        private void HideSolution() {
            try{
            while (true) {
                    UInt16 p1 = this.OpenOptions();
                    // utn is the payload size left after the 4 header bytes; for example a length
                    // of 12 leaves 8. A declared length below 4 wraps around in UInt16, so a
                    // length of 2 gives 65534. Payloads of unhandled codes are read and thrown
                    // away so the next header starts on the right byte.
                    UInt16 utn = (UInt16) (this.OpenOptions() - 4);
                    if ((UInt16)EHIDProtocolEnum.InputEvent == p1) {
                        UInt32 c0id = DisconnectReference();
                        Int32 i = this.SelectAction();
                        // Address and value are passed straight on to ConnectMenu, which runs on
                        // this reader thread.
                        ConnectMenu(c0id, i);

                    } else if ((UInt16)EHIDProtocolEnum.DeviceList==p1) {
                        // Register each listed device
                        for (Int32 ui = utn/4,i=0;i<ui;i++) {
                            // The DeviceList payload holds utn / 4 addresses; for example a
                            // 12-byte payload holds 3.
                            UInt32 id = this.DisconnectReference();
                            // Keeps only whole-device prefixes: the low 20 bits must be zero and
                            // bits 20 to 27 must not be. 0x30100000 passes and is registered and
                            // then queried; 0x10000000 fails the second test and is skipped.
                            if ((id &  (UInt32)0xFFFFF) == 0) {
                                if ((id &  0x0FF00000) != 0) {
                                    RegisterActivator((EHIDIDEnum) id );
                                    DisconnectStub((EHIDIDEnum)id);
                                }
                            }
                        }
                    }
                    else if ((UInt16)EHIDProtocolEnum.DeviceChange == p1) {
                        // The device set changed, so the object list is requested again, and the
                        // new DeviceList registers any new prefixes.
                        this.BuildMemory(); // ask again for the object list
                    }    
                    else {
                        // Not supported - discard. 
                        if (utn > 0) 
                        { byte[] temp =  this.addressHandle.ReadBytes ((int) utn); }
                    }
                }
            } catch (Exception f) {
                // Logs the end of the connection and clears it, so the connect loop rebuilds it
                // within a second.
                Log.log("Assistant", "Console message reader thread closing", f,false);
                dataHandle = null; 
                timerAvailable = false; 
                return;
            }
        }

        /// <summary>
        /// Dispatch order for one input event: first the radio object owning the address prefix,
        /// which can claim the event by returning true; then the analog table; then the switch
        /// table; then a fixed set of knob addresses. An address matching none of these is ignored.
        /// </summary>
        private void ConnectMenu(UInt32 parentVersion, Int32 propStoreLength) {
            
            if (colorID.ContainsKey(parentVersion & (UInt32) 0xFFF00000)) {
                // If the radio object returns false, the event falls through to the tables below.
                if (colorID[parentVersion & (UInt32) 0xFFF00000].BatchBuildStub(parentVersion,propStoreLength)) return;
            }

            if (handlerSet.ContainsKey(parentVersion )) {
                // In this case we receive an up to 15bit number in 16bit word to scale
                GlobalEntityEnum guidFlags = handlerSet[parentVersion];
                // Scales a value of at most 15 bits to a ratio; for example 16384 gives about
                // 0.50002 and 32767 gives 1.0. There is no clamping here, so a negative raw value
                // gives a negative ratio.
                double ratio = ((double)propStoreLength) / (double) 0x7FFF;
                 // Stores the ratio by address for getAnalogInput, and also pushes it to Hal as it
                 // arrives.
                 parentTimer[parentVersion] = ratio;
                Hal.instance.notifyInputAnalog(new HardwareAddress(filterSet, "Gauge", (int) parentVersion, null, null, null), null, ratio);
                return;
            }

            if (messageMap.ContainsKey(parentVersion)) {
                GlobalEntityEnum id = messageMap[parentVersion];
                // Sets the co-pilot guard entry to the inverse of this switch: a value of 0 stores
                // 1, and any other value stores 0.
                if (id == GlobalEntityEnum.GuardButtonMIPMasterLeft) reasonCache[GlobalEntityEnum.GuardButtonCoPilot] = (propStoreLength != 0 ? 0 : 1);

                // -1 skips translation and is stored as is. A value at or beyond the array length
                // is also stored raw; for example 2 on the {1, 0} mapping stays 2.
                if (lineCollection.ContainsKey(id) && propStoreLength >= 0) // allow -1 as value.
                    if (propStoreLength < lineCollection[id].Length) propStoreLength = lineCollection[id][propStoreLength];
                // reasonCache is what getGlobalInput returns first for any entity.
                reasonCache[id] = propStoreLength;

                return;
            }

            switch (parentVersion) {
                // Each event moves the counter by exactly one step of 500, whatever its size: down
                // while above -1000, up while below 42000, and not at all for 0. Starting from 0
                // this keeps it between -1000 and 42000. Every change also sends the new display
                // text through the property setter.
                case (UInt32)0x10103001: // Main MIP Alt Inc
                    if (propStoreLength < 0)
                        if (propStoreCollection > -1000) propStoreCollection = propStoreCollection - 500;
                    if (propStoreLength > 0)
                        if (propStoreCollection < 42000) propStoreCollection = propStoreCollection + 500;
                    // From now on getGlobalInput returns both stepped counters instead of null.
                    lockCache = true;
                    break;
                // Same scheme with steps of 50, bounded to -1000..14000.
                case (UInt32)0x10103002: // Main MIP Vert Speed Inc
                    if (propStoreLength < 0)
                        if (versionAvailable > -1000) versionAvailable = versionAvailable - 50;
                    if (propStoreLength > 0)
                        if (versionAvailable < 14000) versionAvailable = versionAvailable + 50;
                    lockCache = true;
                    break;
                case 0x50905201:
                    // Integer division by 128 reduces a 15-bit reading to 0..255; for example
                    // 32767 / 128 gives 255, and 200 gives 1. Each of these knob fields stays null
                    // until its address first reports.
                    currentManager = (Int32 ) (propStoreLength / 128);
                    break;

                case 0x50905103:
                    valuesAvailable = (Int32 ) (propStoreLength / 128);
                    break;
                case 0x50905104:
                    childVariable = (Int32 ) (propStoreLength / 128);
                    break;
                case 0x50905105:
                    categoryCache = (Int32 )(propStoreLength / 128);
                    break;
                case 0x50905102:
                    queryToken = (Int32 )(propStoreLength / 128);
                    break;
                case 0x50905107:
                    previousVersion = (Int32 )(propStoreLength / 128);
                    break;
                case 0x50905108:
                    windowEnabled = (Int32 )(propStoreLength / 128);
                    break;
            }
        }
                
            

       
    /// <summary>
    /// Cleans up and closes connections <br/>
    /// and closes thread processing data.
    /// </summary>
    public void RegisterSelection() {

            // Shutdown: writes 0 to the backlight address, writes 0 to every lamp, waits one
            // second and then closes the socket. containerSet is set last, so the connect loop
            // stops at its next check instead of reconnecting.
            this.DisposeDialog(0x00088100, 0, false);
        foreach (GlobalEntityEnum id in previousCancel.Keys) {
                this.DisposeDialog (previousCancel[id],0,false);
        }

            System.Threading.Thread.Sleep(1000);

            // Closing the stream makes the reader thread's blocking read throw, which ends that
            // thread.
            if (dataHandle != null) {if (dataHandle.Connected)dataHandle.Close();}
            
            timerAvailable = false;
            dataHandle = null;
            containerSet = true;
           
        }
        #endregion

        #endregion


        /// <summary>
        /// Each assignment also sends the value as text to address 0x10183002. The format "{0,05}"
        /// means right-aligned in 5 characters with spaces, so 350 becomes "  350" and -1000
        /// becomes "-1000".
        /// </summary>
        int versionAvailable { get { return parentLine; } 
                        set {parentLine = value; this.TestNetwork((UInt32) 0x10183002,String.Format("{0,05}",versionAvailable));}} 
        /// <summary>
        /// Starts at 0; only steps of 50 change it afterwards.
        /// </summary>
        int parentLine = 0;



        /// <summary>
        /// Same pattern as versionAvailable, for address 0x10183001 and the 500-step counter.
        /// </summary>
        int propStoreCollection { get { return queryInitialized; }
               set { queryInitialized = value; TestNetwork((UInt32) 0x10183001, String.Format("{0,05}", propStoreCollection)); }}
        int queryInitialized;



        #region IGlobalInput Members

        /// <summary>
        /// Values from reasonCache take priority over the fixed entities below, so a switch entry
        /// with the same entity would hide a knob value. Entities with no stored value return null.
        /// </summary>
        public int? getGlobalInput(GlobalEntityId globalEntity) {
            GlobalEntityEnum name = (GlobalEntityEnum)globalEntity.GetId();
            if (reasonCache.ContainsKey(name)) return reasonCache[name];
            
            switch (name) {
                // ADF1KnobCourse returns the 50-step counter from 0x10103002 and ADF2KnobCourse
                // returns the 500-step counter from 0x10103001. Both are null until either address
                // has reported once.
                case GlobalEntityEnum.ADF1KnobCourse : return (lockCache ? versionAvailable : (int?) null);
                case GlobalEntityEnum.ADF2KnobCourse: return (lockCache ? propStoreCollection : (int?) null);
                // The remaining cases return the /128 values: IRSR from 0x50905105, BaroR from
                // 0x50905102, IRSL from 0x50905107, RudderTrim from 0x50905103, the two vertical
                // speed thumbwheels from 0x50905104 and 0x50905108, and BaroL from 0x50905201.
                case GlobalEntityEnum.IRSR: return categoryCache;
                case GlobalEntityEnum.BaroR: return queryToken;
                case GlobalEntityEnum.IRSL: return previousVersion;
                case GlobalEntityEnum.RudderTrim: return valuesAvailable;
                case GlobalEntityEnum.CoPilotVertSpeedThumbwheel: return childVariable;
                case GlobalEntityEnum.FirstOfficerVertSpeedThumbwheel: return windowEnabled;
                case GlobalEntityEnum.BaroL: return currentManager;
                default: return null;
             }
            

        }

      
        #endregion

        #region IGlobalOutput Members

        /// <summary>
        /// Any state other than OFF lights the lamp at 0xFF. Entities without an address in
        /// previousCancel are ignored.
        /// </summary>
        public void setGlobalOutput(GlobalEntityId globalEntity, IndicatorState state) {
            GlobalEntityEnum name = (GlobalEntityEnum)globalEntity.GetId();
            if (previousCancel.ContainsKey(name)) {
                uint var = previousCancel[name];
                DisposeDialog(var, (state == IndicatorState.OFF ? 0x000 : 0x0FF));
            }
        }

        public int? getEncoder(HardwareAddress address) {
            return null;
        }

        /// <summary>
        /// Sends 1 or 0 to the solenoid address; entities with no address in categoryInstance are
        /// ignored.
        /// </summary>
        public void setGlobalGate(GlobalEntityId globalEntity, bool value) {
            GlobalEntityEnum name = (GlobalEntityEnum)globalEntity.GetId();
            if (categoryInstance.ContainsKey(name)) {
                DisposeDialog(categoryInstance[name], (value ? 1 : 0));
            }

        }

        #endregion
        #region IHardwareImplementor Members
        /// <summary>
        /// Builds a new root node on each call and hangs the status node under it, with the status
        /// node's Tag pointing back to that root.
        /// </summary>
        public TreeNode identification() {
            // make unique TNode instance for our own purposes
            TreeNode node = new TreeNode("Assistant Panels");
            this.activeLine.Tag = node;
            int dummy = node.Nodes.Add(this.activeLine);
            return node;
        }



        /// <summary>
        /// The list is empty while disconnected, so this driver only shows as present after
        /// registration.
        /// </summary>
        public IEnumerable<string> buildHardwareList() { if (!this.timerAvailable) return new string[0]; return new string[] {"Assistant Panels" }; }

        /// <summary>
        /// Reports ready even before a connection exists; connection state is given by
        /// buildHardwareList and timerAvailable.
        /// </summary>
        public bool hardwareReady() {return true;}

        /// <summary>
        /// Intensity, dim, power and light-test requests are accepted and ignored by this driver.
        /// </summary>
        public void setIndicatorIntensities(Dictionary<IndicatorColor, int[]> indicatorIntensities) {
        }

        public void setDimMode(bool mode) {
        }
        public void setPowerEnable(HardwareAddress address, bool power, bool backLight) {
        }

        public void setLightTest(bool test) {
        }

        /// <summary>
        /// Closing through the interface runs the same shutdown as RegisterSelection.
        /// </summary>
        public void close() {

            this.RegisterSelection ();
        }

        #endregion

        #region TransmitThread
        // will store previous value to avoid spamming. 
        Int32[] nextCancel;
        
        /// <summary>
        /// Ensures same value isn't sent too often. 
        /// </summary>
        void ExtractTemplate(int parentVersion, UInt32 propStoreLength, int keywordsMap, String dataAvailable, Boolean activePath)
        {
            // Per-slot deduplication: nextCancel holds the last value sent for slots 0 to 4. With
            // slot 0 last at 12, a new 12 is skipped unless activePath forces it; a 13 is sent and
            // recorded.
            if (nextCancel[parentVersion] == keywordsMap && activePath==false) return;
            nextCancel[parentVersion] = keywordsMap;
            // The value is formatted with the template and sent as display text to the given
            // address.
            TestNetwork(propStoreLength, String.Format(dataAvailable , keywordsMap));
        }

        /// <summary>
        /// Last text sent per display address, used to skip unchanged text.
        /// </summary>
        Dictionary<UInt32, String> outputLength = new Dictionary<uint, string>();


        /// <summary>
        /// Text deduplication keyed by address: it sends when the address is new or the text
        /// differs, then records the text. For example, sending the same chronograph line twice
        /// produces only one packet.
        /// </summary>
        void ExtractTemplate(UInt32 parentVersion, String propStoreLength)
        {
            if (!outputLength.ContainsKey ( parentVersion)  || outputLength[parentVersion] != propStoreLength)
                TestNetwork(parentVersion, propStoreLength);
            outputLength[parentVersion] = propStoreLength;
        }

        /// <summary>
        /// Nothing runs on the fast cycle; all output is pushed from process.
        /// </summary>
        public void fastProcess() {
        }
        /// <summary>
        /// Periodic output pass: LCD numbers, chronograph text and hands, two backlight levels, and
        /// finally clearing of expired timed entity values.
        /// </summary>
        public void process() {

            PathTree simulation = PathTree.EditClient;

            LCDContent lcd = simulation.electrical.electricPanel.lcd.content;
            // The first call allocates the five slots and forces every field to be sent once,
            // because the zero defaults could otherwise match real values and suppress the first
            // send.
            Boolean forceUpdate =  this.nextCancel == null;
            if (forceUpdate) this.nextCancel = new Int32[5] ;
            int leftDms = lcd.getNumerical(0, true);
            int rightDms = lcd.getNumerical(2, true);
            int activeResources = lcd.getNumerical(3, true);

            // Only leftMinutes is capped at 99; rightMinutes is sent as read.
            int leftMinutes= Math.Min(99,lcd.getNumerical(4, true));
            int rightMinutes = lcd.getNumerical(5, true);
            
            // Each chronograph returns at least two display lines, which are indexed 0 and 1
            // below.
            string[] line0 = simulation.mip.chronos[0].ListAssistant();
            string[] line1 = simulation.mip.chronos[1].ListAssistant();

            // Swaps one template text for another in the first line, and only when the result is
            // longer than 4 characters also removes a third template text.
            String sec0 = line0[0].Replace(NetworkConverter.AttachTemplate(12210), NetworkConverter.AttachTemplate(24807));
            if (sec0.Length > 4) sec0 = sec0.Replace(NetworkConverter.AttachTemplate(7751), "");
            // The first chronograph's lines go to 0x50483001 and 0x50483002, and the second's to
            // 0x50583001 and 0x50583002.
            ExtractTemplate(0x50483001, sec0);
            ExtractTemplate(0x50483002, line0[1].Replace(NetworkConverter.AttachTemplate(12210), NetworkConverter.AttachTemplate(24807)));

            String sec1 = line1[0].Replace(NetworkConverter.AttachTemplate(12210), NetworkConverter.AttachTemplate(24807));
            if (sec1.Length > 4) sec1 = sec1.Replace(NetworkConverter.AttachTemplate(7751), "");
            ExtractTemplate(0x50583001, sec1);
            ExtractTemplate(0x50583002, line1[1].Replace(NetworkConverter.AttachTemplate(12210), NetworkConverter.AttachTemplate(24807)));

            // Hand position is value * 360 * 3 / 60, which is value * 18, truncated; for example
            // 10 gives 180. These go out on every call without deduplication.
            DisposeDialog(0x50481101, (Int32) (simulation.mip.chronos[0].UnregisterToolbar()[0] * 360.0 * 3.0/60.0));
            DisposeDialog(0x50581101, (Int32)(simulation.mip.chronos[1].UnregisterToolbar()[0] * 360.0 * 3.0 / 60.0));
            


            // Five LCD fields, each with its own dedupe slot, address and format template.
            ExtractTemplate (0,0x10C83001, leftDms,NetworkConverter.AttachTemplate(46922),forceUpdate);
            ExtractTemplate(1,0x10C83004, rightDms,NetworkConverter.AttachTemplate(46935),forceUpdate);
            ExtractTemplate(2,0x10C83002, activeResources, NetworkConverter.AttachTemplate(46922), forceUpdate);
            ExtractTemplate(3,0x10C83003, leftMinutes,NetworkConverter.AttachTemplate(46922),forceUpdate);
            ExtractTemplate(4,0x10C83005, rightMinutes,NetworkConverter.AttachTemplate(46935),forceUpdate);
            #region DomeLight0
            // The backlight drops to 0 when there is no backlight power; otherwise it follows the
            // panel backlight value.
            int v = (PathTree.EditClient.electrical.backlightPower ?  PathTree.EditClient.lighting.panelBacklight.getValue() : 0);
            this.DisposeDialog(0x00088100,v);
            #endregion
            #region DomeLight1
            // 255 scaled by 1.0 or 0.5 and by a percentage, then rounded; for example not bright
            // with 80 gives 255 * 0.5 * 0.8 = 102.
            int ln = (int)Math.Round(0xFF * (PathTree.EditClient.lighting.bright ? 1.0 : 0.5) * SelectionScope.activeMessage/100.0);
            this.DisposeDialog(0x00088400, ln);
            #endregion
            
           
            // firstVariable holds deadlines. Each entity whose deadline has passed has its
            // reasonCache value set to 0 and its deadline dropped.
            lock (firstVariable) {

                List<GlobalEntityEnum> length = null;

                foreach (GlobalEntityEnum keyspanEntityEnum in firstVariable.Keys) {
                    // The time is read again for each entry, so entries are checked against
                    // slightly different instants.
                    DateTime n = DateTime.Now;
                    if (n.CompareTo(firstVariable[keyspanEntityEnum]) >= 0) {
                        if (length == null) length = new List<GlobalEntityEnum>();
                        length.Add(keyspanEntityEnum);
                        lock (reasonCache) {
                            // Locks reasonCache while writing, in addition to the firstVariable
                            // lock held around the loop.
                            this.reasonCache[keyspanEntityEnum] =0;
                        }
                    }
                }

                if (length != null) {
                    // Removal waits until after the loop because a Dictionary cannot be changed
                    // while it is being enumerated.
                    foreach (GlobalEntityEnum keyspanEntityEnum in length) {
                        bool utn = firstVariable.Remove(keyspanEntityEnum);
                    }
                }
            }

        
        }
        #endregion
        #region INormalHardwareImplementor Members



        /// <summary>
        /// Exactly one hardware entry, the one built in the constructor.
        /// </summary>
        public IEnumerable<HardwareEntry> getHardwareEntries() {
            yield return optionsHandle;
        }

        /// <summary>
        /// Index = reported position, element = value stored. Filled by the constructor and read by
        /// ConnectMenu.
        /// </summary>
        Dictionary<GlobalEntityEnum, int[]> lineCollection = new Dictionary<GlobalEntityEnum, int[]>(); // translate the position into the expected value

        /// <summary>
        /// Mappings are ignored; addresses are fixed in the constructor's tables.
        /// </summary>
        public void setMapping(Dictionary<IOElement, HardwareAddress[]> mapping) {
        }

        public bool? getInput(HardwareAddress address) {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Analog ratio per address, written by the reader thread and read by getAnalogInput.
        /// </summary>
        Dictionary<UInt32, Double> parentTimer = new Dictionary<uint, double>();
        /// <summary>
        /// Switch positions per entity, after translation through lineCollection.
        /// </summary>
        Dictionary<GlobalEntityEnum, int> reasonCache = new Dictionary<GlobalEntityEnum, int>();

        Dictionary<GlobalEntityEnum, uint> previousCancel;
        Dictionary<GlobalEntityEnum, uint> categoryInstance;
        Dictionary<uint, DiskAttribute> colorID;
       

        /// <summary>
        /// Maps the stored ratio linearly onto min..max: for min 0, max 100 and ratio 0.25 the
        /// result is 25. Math.Round rounds halves to even, so 12.5 becomes 12. Addresses that have
        /// not reported yet return null.
        /// </summary>
        public int? getAnalogInput(HardwareAddress address, int min, int max) {
            UInt32 id = (UInt32) address.port;
            if (parentTimer.ContainsKey(id)) return (int) Math.Round(min + (max - min) * parentTimer[id]);
            return null;
        }

        public int? getAnalogInput(HardwareAddress address) {
            throw new NotImplementedException();
        }

        public void setOutput(HardwareAddress address, LCDContent value) {
            throw new NotImplementedException();
        }

        public void setOutput(HardwareAddress address, IndicatorState state, IndicatorColor color) {
            throw new NotImplementedException();
        }

        public void setOutput(HardwareAddress address, bool value) {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Writes the value truncated to an integer, straight to the address taken from the port
        /// field.
        /// </summary>
        public void setOutput(HardwareAddress address, double value) {
            DisposeDialog ((UInt32) address.port, (Int32)value);
        }

       

        #endregion


        /// <summary>
        /// Becomes true on the first step event and is never cleared.
        /// </summary>
        bool lockCache = false;
       
      
        #region IGlobalHardwareImplementor Members

        /// <summary>
        /// Deadline per entity after which process zeroes that entity's stored value.
        /// </summary>
        Dictionary<GlobalEntityEnum, DateTime> firstVariable = new Dictionary<GlobalEntityEnum, DateTime>();
        /// <summary>
        /// Analog inputs: address to entity. Its values are ratios, not positions.
        /// </summary>
        Dictionary<uint, GlobalEntityEnum> handlerSet;
        /// <summary>
        /// Switch inputs: address to entity, translated through lineCollection.
        /// </summary>
        Dictionary<uint, GlobalEntityEnum> messageMap;
        /// <summary>
        /// Device prefixes that CloseWindow registers for input on every connect.
        /// </summary>
        EHIDIDEnum[] containerCache;
        /// <summary>
        /// Knob values after division by 128; each stays null until its address first reports.
        /// </summary>
        int? previousVersion;
        int? valuesAvailable;
        int? childVariable;
        int? windowEnabled;
        int? queryToken;
        int? categoryCache;
        int? currentManager;

        /// <summary>
        /// Gauge values and gauge power are ignored by this driver.
        /// </summary>
        public void setGlobalGauge(GlobalEntityId entity, double value) {
        }

        public void setGlobalGaugePower(GlobalEntityId entity, bool hasPower, bool backLight) {
        }
        #endregion

        
        #region IDriver Members


        public string driver {
            get { return NetworkConverter.AttachTemplate(46593); }
        }

        #endregion

      
        #region IGlobalHardwareImplementor Members


        /// <summary>
        /// Numeric global outputs are ignored; lamps are driven only by the IndicatorState
        /// overload.
        /// </summary>
        public void setGlobalOutput(GlobalEntityId entity, double value) {
        }

        #endregion
    }
}
