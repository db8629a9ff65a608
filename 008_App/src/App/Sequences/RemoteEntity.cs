/*
 * Exposes FSUIPC Offset<T> slots through the IIndexedFloatStore and IDriveAxis members. Most
 * getters read an offset's Value and most setters assign one, while a few members return a local
 * field or a fixed constant instead. Every offset is built against the shared static slotResolver
 * with a numeric address, and slots that come in pairs or triples are held in arrays. Indexed
 * float reads and writes go through SetIndexedFloat and GetFloatAt rather than through any offset
 * listed here.
 */
using System;
using FSUIPC;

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
        private ulong? simTime;
        private ulong prevSimTime;
        private bool debugInit;
        private bool isInit = false;

        /// <summary>
        /// ANNUNCIATIONS is one of the few slots built with an extra true constructor argument; the
        /// byte is assigned unchanged, so no conversion or range check happens here.
        /// </summary>
        public void SetByteValue(byte bt)
        {
            ANNUNCIATIONS.Value = bt;
        }

        /// <summary>
        /// The short in ACR_CHANNEL is returned as-is, so negative values pass through unchanged,
        /// e.g. -1 stays -1.
        /// </summary>
        public short GetErrorCode()
        {
            return ACR_CHANNEL.Value;
        }

        public void SetControlWord(ushort bt)
        {
            ACP_RCP_1_VEH.Value = bt;
        }

        /// <summary>
        /// Unlike its neighbours, this reads the prevSimTime field rather than an offset, so the
        /// result depends only on what the class last stored there.
        /// </summary>
        public ulong GetStatusBits()
        {
            return prevSimTime;
        }

        /// <summary>
        /// GetFaultCount and SetShortValue share RMP1_ACTIVE_SIDE; the short is widened to int with
        /// its sign kept, so a stored -5 reads back as -5.
        /// </summary>
        public int GetFaultCount()
        {
            return RMP1_ACTIVE_SIDE.Value;
        }

        public void SetShortValue(short bt)
        {
            RMP1_ACTIVE_SIDE.Value = bt;
        }

        /// <summary>
        /// Only the isPause flag changes; no offset is written.
        /// </summary>
        public void SetQuickStop(bool bt)
        {
            isPause = bt;
        }

        /// <summary>
        /// The ushort widens to double exactly, so results are whole numbers from 0 to 65535.
        /// </summary>
        public double GetControlValue()
        {
            return RADIO_1_CONTROL_FREQ.Value;
        }

        /// <summary>
        /// Index and value are forwarded untouched to SetIndexedFloat, and GetValueAt reads back
        /// through GetFloatAt with the same index.
        /// </summary>
        public void SetValueAt(int bt, float bu)
        {
            SetIndexedFloat(bt, bu);
        }

        public float GetValueAt(int bt)
        {
            return GetFloatAt(bt);
        }

        public int GetCount()
        {
            return 1;
        }

        public void SetSpeedLimit(double bt)
        {
        }

        public void SetMinSpeed(double bt)
        {
        }

        public void SetEnabled(bool bt)
        {
        }

        /// <summary>
        /// This and the two readings below return fixed constants and consult no field or offset.
        /// </summary>
        public int GetStateIndex()
        {
            return 3;
        }

        public float GetSingleReading()
        {
            return 1f;
        }

        public double GetDoubleReading()
        {
            return 0.07581498645406355;
        }

        private DateTime lastWriteTime = DateTime.MinValue;

        /// <summary>
        /// Addresses 1376 to 1411 are packed with no gaps: the longs at 1376 and 1384,
        /// FCU_MANAGED_FLAGS at 1392, FCU_MANAGED_SPEED at 1396, the trim ints at 1400 and 1404,
        /// and BARO_PRESET at 1408, so enlarging any type here would overlap the next slot.
        /// </summary>
        private Offset<int> FCU_MANAGED_SPEED = new Offset<int>(slotResolver, 1396);
        private Offset<uint> FCU_MANAGED_FLAGS = new Offset<uint>(slotResolver, 1392);
        /// <summary>
        /// In each FCU array element 1 sits 152 above element 0 (2200/2352, 2198/2350, 2188/2340),
        /// the same stride BRAKING_SETTING_DIMMING uses (2196/2348).
        /// </summary>
        private Offset<short>[] FCU_MODE_SELECTION = new Offset<short>[2]
        { new Offset<short>(slotResolver, 2200), new Offset<short>(slotResolver, 2352) };
        private Offset<short>[] FCU_LIGHT_MASTERS = new Offset<short>[2]
        { new Offset<short>(slotResolver, 2198), new Offset<short>(slotResolver, 2350) };
        private Offset<short>[] FCU_LIGHT_MLS_CAPT = new Offset<short>[2]
        { new Offset<short>(slotResolver, 2188), new Offset<short>(slotResolver, 2340) };
        private Offset<short> FCU_ALT_SELECTION_ALT = new Offset<short>(slotResolver, 2816);
        private Offset<short>[] FCU_ATHR_ENGAGE = new Offset<short>[2]
        { new Offset<short>(slotResolver, 3150), new Offset<short>(slotResolver, 3166) };

        private Offset<ushort>[] ECAM_PAGE_SELECTION = new Offset<ushort>[2]
        { new Offset<ushort>(slotResolver, 848), new Offset<ushort>(slotResolver, 850) };
        /// <summary>
        /// WARNINGS and OBS_ACP_NOT_AVAIL interleave as adjacent bytes: 3148 and 3149 for element
        /// 0, 3183 and 3184 for element 1.
        /// </summary>
        private Offset<byte>[] WARNINGS = new Offset<byte>[2]
        { new Offset<byte>(slotResolver, 3148), new Offset<byte>(slotResolver, 3183) };
        private Offset<byte> ANNUNCIATIONS = new Offset<byte>(slotResolver, 1285, true);

        private Offset<int> afsBaseAddress = new Offset<int>(slotResolver, 12772);
        /// <summary>
        /// AP1_ENGAGED and both APFD_ENGAGED entries are consecutive uints at 3036, 3040 and 3044.
        /// </summary>
        private Offset<uint> AP1_ENGAGED = new Offset<uint>(slotResolver, 3036);
        private Offset<uint>[] APFD_ENGAGED = new Offset<uint>[2]
        { new Offset<uint>(slotResolver, 3040), new Offset<uint>(slotResolver, 3044) };
        private Offset<ushort> AP_PRIORITY = new Offset<ushort>(slotResolver, 870);
        private Offset<int> PITCH_TRIMWHEEL_POSITION = new Offset<int>(slotResolver, 1400);
        private Offset<int> ROLL_TRIMWHEEL_POSITION = new Offset<int>(slotResolver, 1404);
        private Offset<int> RUDDER_TRIM_POSITION = new Offset<int>(slotResolver, 700);
        private Offset<uint> STAB1_DEGREES = new Offset<uint>(slotResolver, 692);
        private Offset<ushort> AUTOLAND_SYSTEMS = new Offset<ushort>(slotResolver, 4550);
        private Offset<int> FLAPS_POSITION = new Offset<int>(slotResolver, 712);
        private Offset<long> VERTICAL_SPEED = new Offset<long>(slotResolver, 1376);
        private Offset<long> INDICATED_AIRSPEED = new Offset<long>(slotResolver, 1384);
        private Offset<uint> BARO_PRESET = new Offset<uint>(slotResolver, 1408);
        private Offset<short> MACH = new Offset<short>(slotResolver, 672);
        private Offset<double> CG_PERCENT = new Offset<double>(slotResolver, 10440);

        private Offset<ushort> RADIO_1_CONTROL_FREQ = new Offset<ushort>(slotResolver, 3728);
        private Offset<double> DOUBLE_SLOT_13456 = new Offset<double>(slotResolver, 13456);
        private Offset<double> DOUBLE_SLOT_12712 = new Offset<double>(slotResolver, 12712);
        private Offset<double> DOUBLE_SLOT_12720 = new Offset<double>(slotResolver, 12720);
        private Offset<double> DOUBLE_SLOT_11984 = new Offset<double>(slotResolver, 11984);

        /// <summary>
        /// The three light ushorts at 21510, 21512 and 21514, plus RMP1_ACTIVE_SIDE at 21516, form
        /// one 8-byte run; the uint timer at 21528 starts right after PTI_INDICATOR's 8 bytes
        /// beginning at 21520.
        /// </summary>
        private Offset<ushort> COCKPIT_LIGHTS_SD = new Offset<ushort>(slotResolver, 21512);
        private Offset<ushort> COCKPIT_LIGHTS_GLARESHIELD = new Offset<ushort>(slotResolver, 21514);
        private Offset<ushort> COCKPIT_LIGHTS_PEDESTAL = new Offset<ushort>(slotResolver, 21510);
        private Offset<short> RMP1_ACTIVE_SIDE = new Offset<short>(slotResolver, 21516);
        private Offset<double> RMP1_BLINKING = new Offset<double>(slotResolver, 12400);
        private Offset<int> OBSERVER_HEADSET = new Offset<int>(slotResolver, 696);
        private Offset<int> INT_SLOT_2064 = new Offset<int>(slotResolver, 2064);
        private Offset<ushort> USHORT_SLOT_816 = new Offset<ushort>(slotResolver, 816);
        private Offset<double> DOUBLE_SLOT_13472 = new Offset<double>(slotResolver, 13472);
        private Offset<ushort> XPDR_ENG = new Offset<ushort>(slotResolver, 3016);
        private Offset<ushort> ACP_RCP_1_VEH = new Offset<ushort>(slotResolver, 1264);

        private Offset<ulong> PTI_INDICATOR = new Offset<ulong>(slotResolver, 21520);
        private Offset<uint> ATC_TCAS_INTERROGATION_TIMER = new Offset<uint>(slotResolver, 21528);

        private Offset<ushort> cpiomBaseAddress = new Offset<ushort>(slotResolver, 1308);
        private Offset<ushort>[] BRAKING_SETTING_DIMMING = new Offset<ushort>[2]
        { new Offset<ushort>(slotResolver, 2196), new Offset<ushort>(slotResolver, 2348) };
        private Offset<uint> EIS_SETTING = new Offset<uint>(slotResolver, 1980, true);
        /// <summary>
        /// This is the only three-element array, holding consecutive ints at 3052, 3056 and 3060;
        /// every other array has just indexes 0 and 1.
        /// </summary>
        private Offset<int>[] NAV_RADIO_STB_FREQ = new Offset<int>[3]
        { new Offset<int>(slotResolver, 3052), new Offset<int>(slotResolver, 3056), new Offset<int>(slotResolver, 3060) };
        private Offset<double>[] WX_RADIO_STBY_FREQ = new Offset<double>[2]
        { new Offset<double>(slotResolver, 12688), new Offset<double>(slotResolver, 12696) };
        private Offset<int> XPDR_MODE = new Offset<int>(slotResolver, 3020);
        private Offset<short> XPDR_STATUS = new Offset<short>(slotResolver, 3724);
        private Offset<int> XPDR_CODE = new Offset<int>(slotResolver, 3024);
        private Offset<double> WX_RADIO_CODE = new Offset<double>(slotResolver, 12504);
        private Offset<byte> XPDR_PREV_CODE = new Offset<byte>(slotResolver, 13157);
        private Offset<short> ELT_CMD = new Offset<short>(slotResolver, 612);
        private Offset<short> CVR_CMD = new Offset<short>(slotResolver, 1500);
        private Offset<short> ACR_CHANNEL = new Offset<short>(slotResolver, 3008);
        private Offset<double> ADF_1_FREQUENCY = new Offset<double>(slotResolver, 11936);
        /// <summary>
        /// The three ADIRU_ALIGNED shorts step by 4 (2994, 2998, 3002), leaving 2 bytes between
        /// each.
        /// </summary>
        private Offset<short> ADF_1_ADIRU_ALIGNED = new Offset<short>(slotResolver, 2994);
        private Offset<short> ADF_2_ADIRU_ALIGNED = new Offset<short>(slotResolver, 2998);
        private Offset<short> SHORT_SLOT_13098 = new Offset<short>(slotResolver, 13098);
        /// <summary>
        /// FAC_WEIGHTS at 13096 and SHORT_SLOT_13098 are adjacent shorts.
        /// </summary>
        private Offset<short> FAC_WEIGHTS = new Offset<short>(slotResolver, 13096);
        private Offset<short> ADF_3_ADIRU_ALIGNED = new Offset<short>(slotResolver, 3002);
        /// <summary>
        /// The two annunciator arrays interleave 4-byte floats: XPDR[0] at 10924, ADF[0] at 10928,
        /// XPDR[1] at 10932, ADF[1] at 10936.
        /// </summary>
        private Offset<float>[] XPDRAnnunciators = new Offset<float>[2]
        { new Offset<float>(slotResolver, 10924), new Offset<float>(slotResolver, 10932) };
        private Offset<float>[] ADFAnnunciators = new Offset<float>[2]
        { new Offset<float>(slotResolver, 10928), new Offset<float>(slotResolver, 10936) };
        /// <summary>
        /// In ChronoSide, EFB_BRIGHTNESS and both NAV_RADIO frequency arrays, element 0 has the
        /// higher address. Index 0 fills 2160 to 2171, while index 1 spans 2116 to 2131, with 2120
        /// to 2123 used by no slot here.
        /// </summary>
        private Offset<ushort>[] ChronoSide = new Offset<ushort>[2]
        { new Offset<ushort>(slotResolver, 2160), new Offset<ushort>(slotResolver, 2116) };
        private Offset<byte>[] OBS_ACP_NOT_AVAIL = new Offset<byte>[2]
        { new Offset<byte>(slotResolver, 3149), new Offset<byte>(slotResolver, 3184) };
        private Offset<ushort> COM_RADIO_CODE = new Offset<ushort>(slotResolver, 3098);
        private Offset<int>[] NAV_RADIO_ACT_FREQ = new Offset<int>[2]
        { new Offset<int>(slotResolver, 2164), new Offset<int>(slotResolver, 2124) };
        private Offset<int>[] NAV_RADIO_PREV_STB_FREQ = new Offset<int>[2]
        { new Offset<int>(slotResolver, 2168), new Offset<int>(slotResolver, 2128) };
        private Offset<short>[] EFB_BRIGHTNESS = new Offset<short>[2]
        { new Offset<short>(slotResolver, 2162), new Offset<short>(slotResolver, 2118) };
        /// <summary>
        /// The TAS and GS doubles at 1168 and 1176 are followed directly by the OUTFLOW_VALVE byte
        /// at 1184.
        /// </summary>
        private Offset<double> ADIRU_1_DSPLY_TAS = new Offset<double>(slotResolver, 1168);
        private Offset<double> ADIRU_1_DSPLY_GS = new Offset<double>(slotResolver, 1176, true);
        private Offset<byte> OUTFLOW_VALVE = new Offset<byte>(slotResolver, 1184, true);
        private Offset<short> XPDR_ATC_REPLY = new Offset<short>(slotResolver, 4538);

        /// <summary>
        /// One proxy is shared by every instance. C# runs static initializers before any instance
        /// field initializer of the class, so although this is declared last, each Offset above
        /// receives this same non-null object.
        /// </summary>
        internal static OffsetProxy slotResolver = new OffsetProxy();
    }
}
