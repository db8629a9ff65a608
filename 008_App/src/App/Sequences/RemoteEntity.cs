using System;

namespace App.Sequences
{
    internal partial class RemoteEntity : IIndexedFloatStore, IDriveAxis
    {
        private bool isConnect;
        private bool isRunning;
        private bool isPause;
        private bool isCongelate;
        private bool isSyncloop;
        private Commands.EventArgsData eventArgs;
        private bool isSimulationRunning;
        /// <summary>
        /// Nullable, so null can stand for no sample taken yet, as distinct from a time of zero.
        /// </summary>
        private ulong? simTime;
        private ulong prevSimTime;
        private bool debugInit;
        private bool isInit = false;

        /// <summary>
        /// Writes the whole byte to ANNUNCIATIONS, replacing every bit at once rather than setting
        /// single bits.
        /// </summary>
        public void SetByteValue(byte bt)
        {
            ANNUNCIATIONS.Value = bt;
        }

        /// <summary>
        /// The value comes straight from the ACR_CHANNEL slot, not from a separate error store.
        /// </summary>
        public short GetErrorCode()
        {
            return ACR_CHANNEL.Value;
        }

        /// <summary>
        /// Writes all 16 bits of ACP_RCP_1_VEH in one call.
        /// </summary>
        public void SetControlWord(ushort bt)
        {
            ACP_RCP_1_VEH.Value = bt;
        }

        /// <summary>
        /// Returns the cached prevSimTime field and reads no slot.
        /// </summary>
        public ulong GetStatusBits()
        {
            return prevSimTime;
        }

        /// <summary>
        /// The short slot widens to int without loss, so negative values stay negative.
        /// </summary>
        public int GetFaultCount()
        {
            return RMP1_ACTIVE_SIDE.Value;
        }

        /// <summary>
        /// This writes the same slot that GetFaultCount reads, so a value set here is what
        /// GetFaultCount returns.
        /// </summary>
        public void SetShortValue(short bt)
        {
            RMP1_ACTIVE_SIDE.Value = bt;
        }

        /// <summary>
        /// Only sets the isPause flag and writes no slot.
        /// </summary>
        public void SetQuickStop(bool bt)
        {
            isPause = bt;
        }

        /// <summary>
        /// The ushort slot widens to double exactly, giving a range of 0 to 65535.
        /// </summary>
        public double GetControlValue()
        {
            return RADIO_1_CONTROL_FREQ.Value;
        }

        /// <summary>
        /// Passes index and value through unchanged, so range checks are whatever SetIndexedFloat
        /// applies.
        /// </summary>
        public void SetValueAt(int bt, float bu)
        {
            SetIndexedFloat(bt, bu);
        }

        /// <summary>
        /// Reads through GetFloatAt with the same index convention that SetValueAt uses.
        /// </summary>
        public float GetValueAt(int bt)
        {
            return GetFloatAt(bt);
        }

        /// <summary>
        /// Always reports one entity. Callers that loop up to this count touch index 0 only.
        /// </summary>
        public int GetCount()
        {
            return 1;
        }

        /// <summary>
        /// The value is not stored, so calls have no effect on any slot.
        /// </summary>
        public void SetSpeedLimit(double bt)
        {
        }

        /// <summary>
        /// The value is not stored, so calls have no effect on any slot.
        /// </summary>
        public void SetMinSpeed(double bt)
        {
        }

        /// <summary>
        /// The value is not stored, so calls have no effect on any slot.
        /// </summary>
        public void SetEnabled(bool bt)
        {
        }

        /// <summary>
        /// Always answers the fixed default 3, whatever the slot contents.
        /// </summary>
        public int GetStateIndex()
        {
            return 3;
        }

        /// <summary>
        /// Always answers the fixed default 1.0.
        /// </summary>
        public float GetSingleReading()
        {
            return 1f;
        }

        /// <summary>
        /// Always answers this fixed constant, whatever the slot contents.
        /// </summary>
        public double GetDoubleReading()
        {
            return 0.07581498645406355;
        }

        /// <summary>
        /// MinValue marks that no write has happened yet.
        /// </summary>
        private DateTime lastWriteTime = DateTime.MinValue;

        /// <summary>
        /// Each slot is bound once to a fixed offset and a fixed type. A slot's type fixes how many
        /// bytes it reads, so neighbouring offsets must leave room. For example, the two doubles at
        /// 12688 and 12696 are 8 bytes apart, and the ulong at 21520 ends where the uint at 21528
        /// begins. Changing a type without moving offsets makes slots overlap.
        /// </summary>
        private ConstantSlot<int> FCU_MANAGED_SPEED = new ConstantSlot<int>(slotResolver, 1396);
        private ConstantSlot<uint> FCU_MANAGED_FLAGS = new ConstantSlot<uint>(slotResolver, 1392);
        /// <summary>
        /// Paired arrays hold one slot per side, so the valid indexes are 0 and 1. Any other index
        /// throws IndexOutOfRangeException.
        /// </summary>
        private ConstantSlot<short>[] FCU_MODE_SELECTION = new ConstantSlot<short>[2]
        { new ConstantSlot<short>(slotResolver, 2200), new ConstantSlot<short>(slotResolver, 2352) };
        private ConstantSlot<short>[] FCU_LIGHT_MASTERS = new ConstantSlot<short>[2]
        { new ConstantSlot<short>(slotResolver, 2198), new ConstantSlot<short>(slotResolver, 2350) };
        private ConstantSlot<short>[] FCU_LIGHT_MLS_CAPT = new ConstantSlot<short>[2]
        { new ConstantSlot<short>(slotResolver, 2188), new ConstantSlot<short>(slotResolver, 2340) };
        private ConstantSlot<short> FCU_ALT_SELECTION_ALT = new ConstantSlot<short>(slotResolver, 2816);
        private ConstantSlot<short>[] FCU_ATHR_ENGAGE = new ConstantSlot<short>[2]
        { new ConstantSlot<short>(slotResolver, 3150), new ConstantSlot<short>(slotResolver, 3166) };

        private ConstantSlot<ushort>[] ECAM_PAGE_SELECTION = new ConstantSlot<ushort>[2]
        { new ConstantSlot<ushort>(slotResolver, 848), new ConstantSlot<ushort>(slotResolver, 850) };
        private ConstantSlot<byte>[] WARNINGS = new ConstantSlot<byte>[2]
        { new ConstantSlot<byte>(slotResolver, 3148), new ConstantSlot<byte>(slotResolver, 3183) };
        private ConstantSlot<byte> ANNUNCIATIONS = new ConstantSlot<byte>(slotResolver, 1285, true);

        private ConstantSlot<int> afsBaseAddress = new ConstantSlot<int>(slotResolver, 12772);
        private ConstantSlot<uint> AP1_ENGAGED = new ConstantSlot<uint>(slotResolver, 3036);
        private ConstantSlot<uint>[] APFD_ENGAGED = new ConstantSlot<uint>[2]
        { new ConstantSlot<uint>(slotResolver, 3040), new ConstantSlot<uint>(slotResolver, 3044) };
        private ConstantSlot<ushort> AP_PRIORITY = new ConstantSlot<ushort>(slotResolver, 870);
        private ConstantSlot<int> PITCH_TRIMWHEEL_POSITION = new ConstantSlot<int>(slotResolver, 1400);
        private ConstantSlot<int> ROLL_TRIMWHEEL_POSITION = new ConstantSlot<int>(slotResolver, 1404);
        private ConstantSlot<int> RUDDER_TRIM_POSITION = new ConstantSlot<int>(slotResolver, 700);
        private ConstantSlot<uint> STAB1_DEGREES = new ConstantSlot<uint>(slotResolver, 692);
        private ConstantSlot<ushort> AUTOLAND_SYSTEMS = new ConstantSlot<ushort>(slotResolver, 4550);
        private ConstantSlot<int> FLAPS_POSITION = new ConstantSlot<int>(slotResolver, 712);
        private ConstantSlot<long> VERTICAL_SPEED = new ConstantSlot<long>(slotResolver, 1376);
        private ConstantSlot<long> INDICATED_AIRSPEED = new ConstantSlot<long>(slotResolver, 1384);
        private ConstantSlot<uint> BARO_PRESET = new ConstantSlot<uint>(slotResolver, 1408);
        private ConstantSlot<short> MACH = new ConstantSlot<short>(slotResolver, 672);
        private ConstantSlot<double> CG_PERCENT = new ConstantSlot<double>(slotResolver, 10440);

        private ConstantSlot<ushort> RADIO_1_CONTROL_FREQ = new ConstantSlot<ushort>(slotResolver, 3728);
        private ConstantSlot<double> DOUBLE_SLOT_13456 = new ConstantSlot<double>(slotResolver, 13456);
        private ConstantSlot<double> DOUBLE_SLOT_12712 = new ConstantSlot<double>(slotResolver, 12712);
        private ConstantSlot<double> DOUBLE_SLOT_12720 = new ConstantSlot<double>(slotResolver, 12720);
        private ConstantSlot<double> DOUBLE_SLOT_11984 = new ConstantSlot<double>(slotResolver, 11984);

        private ConstantSlot<ushort> COCKPIT_LIGHTS_SD = new ConstantSlot<ushort>(slotResolver, 21512);
        private ConstantSlot<ushort> COCKPIT_LIGHTS_GLARESHIELD = new ConstantSlot<ushort>(slotResolver, 21514);
        private ConstantSlot<ushort> COCKPIT_LIGHTS_PEDESTAL = new ConstantSlot<ushort>(slotResolver, 21510);
        private ConstantSlot<short> RMP1_ACTIVE_SIDE = new ConstantSlot<short>(slotResolver, 21516);
        private ConstantSlot<double> RMP1_BLINKING = new ConstantSlot<double>(slotResolver, 12400);
        private ConstantSlot<int> OBSERVER_HEADSET = new ConstantSlot<int>(slotResolver, 696);
        private ConstantSlot<int> INT_SLOT_2064 = new ConstantSlot<int>(slotResolver, 2064);
        private ConstantSlot<ushort> USHORT_SLOT_816 = new ConstantSlot<ushort>(slotResolver, 816);
        private ConstantSlot<double> DOUBLE_SLOT_13472 = new ConstantSlot<double>(slotResolver, 13472);
        private ConstantSlot<ushort> XPDR_ENG = new ConstantSlot<ushort>(slotResolver, 3016);
        private ConstantSlot<ushort> ACP_RCP_1_VEH = new ConstantSlot<ushort>(slotResolver, 1264);

        private ConstantSlot<ulong> PTI_INDICATOR = new ConstantSlot<ulong>(slotResolver, 21520);
        private ConstantSlot<uint> ATC_TCAS_INTERROGATION_TIMER = new ConstantSlot<uint>(slotResolver, 21528);

        private ConstantSlot<ushort> cpiomBaseAddress = new ConstantSlot<ushort>(slotResolver, 1308);
        private ConstantSlot<ushort>[] BRAKING_SETTING_DIMMING = new ConstantSlot<ushort>[2]
        { new ConstantSlot<ushort>(slotResolver, 2196), new ConstantSlot<ushort>(slotResolver, 2348) };
        private ConstantSlot<uint> EIS_SETTING = new ConstantSlot<uint>(slotResolver, 1980, true);
        /// <summary>
        /// This array has three entries, unlike the two-entry pairs around it, so it takes indexes
        /// 0 to 2.
        /// </summary>
        private ConstantSlot<int>[] NAV_RADIO_STB_FREQ = new ConstantSlot<int>[3]
        { new ConstantSlot<int>(slotResolver, 3052), new ConstantSlot<int>(slotResolver, 3056), new ConstantSlot<int>(slotResolver, 3060) };
        private ConstantSlot<double>[] WX_RADIO_STBY_FREQ = new ConstantSlot<double>[2]
        { new ConstantSlot<double>(slotResolver, 12688), new ConstantSlot<double>(slotResolver, 12696) };
        private ConstantSlot<int> XPDR_MODE = new ConstantSlot<int>(slotResolver, 3020);
        private ConstantSlot<short> XPDR_STATUS = new ConstantSlot<short>(slotResolver, 3724);
        private ConstantSlot<int> XPDR_CODE = new ConstantSlot<int>(slotResolver, 3024);
        private ConstantSlot<double> WX_RADIO_CODE = new ConstantSlot<double>(slotResolver, 12504);
        private ConstantSlot<byte> XPDR_PREV_CODE = new ConstantSlot<byte>(slotResolver, 13157);
        private ConstantSlot<short> ELT_CMD = new ConstantSlot<short>(slotResolver, 612);
        private ConstantSlot<short> CVR_CMD = new ConstantSlot<short>(slotResolver, 1500);
        private ConstantSlot<short> ACR_CHANNEL = new ConstantSlot<short>(slotResolver, 3008);
        private ConstantSlot<double> ADF_1_FREQUENCY = new ConstantSlot<double>(slotResolver, 11936);
        private ConstantSlot<short> ADF_1_ADIRU_ALIGNED = new ConstantSlot<short>(slotResolver, 2994);
        private ConstantSlot<short> ADF_2_ADIRU_ALIGNED = new ConstantSlot<short>(slotResolver, 2998);
        private ConstantSlot<short> SHORT_SLOT_13098 = new ConstantSlot<short>(slotResolver, 13098);
        private ConstantSlot<short> FAC_WEIGHTS = new ConstantSlot<short>(slotResolver, 13096);
        private ConstantSlot<short> ADF_3_ADIRU_ALIGNED = new ConstantSlot<short>(slotResolver, 3002);
        private ConstantSlot<float>[] XPDRAnnunciators = new ConstantSlot<float>[2]
        { new ConstantSlot<float>(slotResolver, 10924), new ConstantSlot<float>(slotResolver, 10932) };
        private ConstantSlot<float>[] ADFAnnunciators = new ConstantSlot<float>[2]
        { new ConstantSlot<float>(slotResolver, 10928), new ConstantSlot<float>(slotResolver, 10936) };
        /// <summary>
        /// In this pair and the pairs that follow, index 0 uses the higher offset and index 1 the
        /// lower one, so the order is not ascending.
        /// </summary>
        private ConstantSlot<ushort>[] ChronoSide = new ConstantSlot<ushort>[2]
        { new ConstantSlot<ushort>(slotResolver, 2160), new ConstantSlot<ushort>(slotResolver, 2116) };
        private ConstantSlot<byte>[] OBS_ACP_NOT_AVAIL = new ConstantSlot<byte>[2]
        { new ConstantSlot<byte>(slotResolver, 3149), new ConstantSlot<byte>(slotResolver, 3184) };
        private ConstantSlot<ushort> COM_RADIO_CODE = new ConstantSlot<ushort>(slotResolver, 3098);
        private ConstantSlot<int>[] NAV_RADIO_ACT_FREQ = new ConstantSlot<int>[2]
        { new ConstantSlot<int>(slotResolver, 2164), new ConstantSlot<int>(slotResolver, 2124) };
        private ConstantSlot<int>[] NAV_RADIO_PREV_STB_FREQ = new ConstantSlot<int>[2]
        { new ConstantSlot<int>(slotResolver, 2168), new ConstantSlot<int>(slotResolver, 2128) };
        private ConstantSlot<short>[] EFB_BRIGHTNESS = new ConstantSlot<short>[2]
        { new ConstantSlot<short>(slotResolver, 2162), new ConstantSlot<short>(slotResolver, 2118) };
        private ConstantSlot<double> ADIRU_1_DSPLY_TAS = new ConstantSlot<double>(slotResolver, 1168);
        private ConstantSlot<double> ADIRU_1_DSPLY_GS = new ConstantSlot<double>(slotResolver, 1176, true);
        private ConstantSlot<byte> OUTFLOW_VALVE = new ConstantSlot<byte>(slotResolver, 1184, true);
        private ConstantSlot<short> XPDR_ATC_REPLY = new ConstantSlot<short>(slotResolver, 4538);

        /// <summary>
        /// Static initializers run before any instance is built, so every slot initializer above
        /// sees this resolver already set, even though it is declared last. Making it an instance
        /// field would break that.
        /// </summary>
        internal static SlotResolver slotResolver = new SlotResolver();
    }
}
