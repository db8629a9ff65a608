/*
 * Computes, for one side, stick shaker, speed floor, PLI and speed tape values from air data,
 * flap, speed brake, thrust and anti-ice inputs, using per-model tables in
 * PackageDictionary.EditorContext indexed by acModel and often by FLAP_DETENTE. DeviceOptions
 * derives STICK_SHAKER_AOA from a base table value with MACH and speed brake corrections and the
 * largest bias, and compares ALVANE against it. The nested MethodResolver turns that into an
 * enable output, PluginFactory turns it into a PLI value with a popup latch, and QueueDesigner
 * turns it into V_SS and V_MNVR. Most results are recomputed on every property read, while
 * processState caches a few values and processSlow ramps the TAI bias. ClearStore and
 * DisconnectAction expose the two units held in the static SMYDs list, falling back to NaN/NCD
 * pairs or null.
 */
using System;
using System.Collections.Generic;
using BeldaLor;
using CyvoTor;
using ObdeTro;
using System.Linq;

namespace ZenreVio
{
    /// <summary>
    /// Flight controls Stick Shaker Module and Speed Tape/Speed Floor
    /// </summary>
    internal sealed class DeviceOptions : Element
    {
        /// <summary>
        /// Row index into every per-model table read here; most tables are then indexed a second
        /// time by FLAP_DETENTE or by a column chosen in AttachPath.
        /// </summary>
        private int acModel;
        private PathTree aircraft;
        /// <summary>
        /// Side selector: every side-indexed array read in this file uses index 0 when left is true
        /// and index 1 otherwise.
        /// </summary>
        private bool left;
        internal PluginFactory pli;
        internal MethodResolver stickShaker;
        private PathType stickShakerTest;
        public QueueDesigner speedTape;
        private Element[] powerSource;
        private DriveOptions speedFloorEnabled;
        [DebugItem]
        public bool V_CAS_FAULT;
        /// <summary>
        /// Moved toward a per-model, per-detent target by processSlow, at most 0.75 per call, and
        /// fed into SELECTED_BIAS through LIMITED_TAI_BIAS.
        /// </summary>
        public double _limited_tai_bias;
        /// <summary>
        /// Shared by all instances; ClearStore and DisconnectAction read entries 0 and 1 only once
        /// it holds exactly two units.
        /// </summary>
        private static List<DeviceOptions> SMYDs = new List<DeviceOptions>();

        public static bool isImplemented => SMYDs.Count == 2;

        /// <summary>
        /// True when any element of powerSource reports active, so an empty array gives false.
        /// </summary>
        [DebugItem]
        public bool hasPower => powerSource.Any(manager => manager.isActive());

        [DebugItem]
        public double MACH => aircraft.ExitDisk;

        [DebugItem]
        public bool INTERNAL_FAULTS => failed;

        /// <summary>
        /// True when the cockpit setup item reads 0. It then zeroes the four MACH and speed brake
        /// AOA corrections and makes V_SS_CALC_2 pick V_SS_CALC_1.
        /// </summary>
        [DebugItem]
        public bool PLI_POPUP_DISABLE => OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.PLI_POPUP_DISABLE) == 0;

        [DebugItem]
        public bool AIR_MODE => !aircraft.onGround;

        [DebugItem]
        public bool FLAPS_UP => aircraft.OrderServer();

        [DebugItem]
        public int FLAP_DETENTE => aircraft.IncreaseDirectory();

        /// <summary>
        /// Speed floor for the current flap detent, read from the activeMessage table.
        /// </summary>
        [DebugItem]
        public double SPEED_FLOOR_SCHEDULE => PackageDictionary.EditorContext.activeMessage[FLAP_DETENTE];

        /// <summary>
        /// Example: a schedule of 150 with V_CAS 140 gives 10 &gt; 0, so the warning is set; equal
        /// values give false.
        /// </summary>
        [DebugItem]
        public bool SPEED_FLOOR_WARNING => SPEED_FLOOR_SCHEDULE - V_CAS > 0.0;

        [DebugItem]
        public bool SPEED_FLOOR_ENABLED => speedFloorEnabled.DetachPciture;

        [DebugItem]
        public double V_CAS => aircraft.navigation.adirs.airdata.DisableDisk()[!left ? 1 : 0];

        [DebugItem]
        public double PITCH_ANGLE => aircraft.pitch;

        /// <summary>
        /// Speed brake output interpolated through keywordsCount. It scales AOA_SB, AOA_SBP and the
        /// speed brake table terms in the speed tape sums.
        /// </summary>
        [DebugItem]
        public double KSB => util.linearInterpolate((float) aircraft.misc.speedBrake.output.getValue(), PackageDictionary.EditorContext.keywordsCount);

        /// <summary>
        /// Built like STICK_SHAKER_AOA, but its corrections use speedTape.MACH_SS instead of MACH;
        /// QueueDesigner uses it as the second coordinate of V_SSP_D.
        /// </summary>
        [DebugItem]
        public double AOA_SSP => NORMAL_STICK_SHAKER_AOA + AOA_SBP - AOA_MCP - SELECTED_BIAS;

        /// <summary>
        /// Constant false, so the !AOA_FAULT terms in STICK_SHAKER and MethodResolver.Enabled
        /// always pass.
        /// </summary>
        [DebugItem]
        public bool AOA_FAULT => false;

        /// <summary>
        /// Each of the four corrections returns 0 unless flaps are up and PLI_POPUP_DISABLE is
        /// false. AOA_MC and AOA_SB interpolate on MACH, and the P variants interpolate on
        /// speedTape.MACH_SS.
        /// </summary>
        [DebugItem]
        public double AOA_MC => !FLAPS_UP || PLI_POPUP_DISABLE ? 0.0 :
            util.linearInterpolate( (float) MACH, PackageDictionary.EditorContext.namesHandle[acModel]);

        [DebugItem]
        public double AOA_MCP => !FLAPS_UP || PLI_POPUP_DISABLE ? 0.0 :
            util.linearInterpolate( (float) speedTape.MACH_SS, PackageDictionary.EditorContext.propStoreMap[acModel]);

        [DebugItem]
        public double AOA_SB => !FLAPS_UP || PLI_POPUP_DISABLE ? 0.0 :
            KSB * util.linearInterpolate((float) MACH, PackageDictionary.EditorContext.syncObject);

        [DebugItem]
        public double AOA_SBP => !FLAPS_UP || PLI_POPUP_DISABLE ? 0.0 :
                                 KSB * util.linearInterpolate( (float) speedTape.MACH_SS, PackageDictionary.EditorContext.parentMessage);

        [DebugItem]
        public double ALFAD => aircraft.navigation.adirs.airdata.BatchBuildStub()[!left ? 1 : 0];

        [DebugItem]
        public double LVANE => PackageDictionary.EditorContext.childSession[acModel];

        [DebugItem]
        public double VT => aircraft.navigation.adirs.airdata.AttachTemplate()[!left ? 1 : 0];

        [DebugItem]
        public double QD => aircraft.Format();

        /// <summary>
        /// Example: with UnregisterAddin at 0.25 the middle term drops out, so ALVQD is LVANE
        /// scaled by QD / VT.
        /// </summary>
        [DebugItem]
        public double ALVQD => (LVANE + (aircraft.UnregisterAddin - 0.25) * 12.984) * (QD / VT);

        /// <summary>
        /// Alpha minus vane alpha (kind of true Alpha)
        /// </summary>
        [DebugItem]
        public double ALBQ => ALFAD - ALVQD;

        /// <summary>
        /// Linear rescale of the same side's ALFAD reading; a reading of 3.438 gives (3.438 -
        /// 2.879) / 0.559 = 1.0. The result is compared with STICK_SHAKER_AOA and passed to both
        /// AoA.FormatContext calls.
        /// </summary>
        [DebugItem]
        public double ALVANE => (aircraft.navigation.adirs.airdata.BatchBuildStub()[!left ? 1 : 0] - 2.879) / 0.559;

        [DebugItem]
        public double LIMITED_TAI_BIAS => _limited_tai_bias;

        [DebugItem]
        public double LE_ANOMALY_BIAS => 0.0;

        /// <summary>
        /// Only the largest bias is subtracted; the biases are not summed. Since LE_ANOMALY_BIAS is
        /// 0, the result is never below 0; a TAI bias of 1.5 and a thrust bias of 2.0 give 2.0.
        /// </summary>
        [DebugItem]
        public double SELECTED_BIAS => Math.Max(LIMITED_TAI_BIAS, Math.Max(LE_ANOMALY_BIAS, HIGH_THRUST_BIAS));
        
        [DebugItem]
        public double NORMAL_STICK_SHAKER_AOA => PackageDictionary.EditorContext.parentVersion[acModel][FLAP_DETENTE];

        /// <summary>
        /// Example: base 10, AOA_MC 1, AOA_SB 0.5 and SELECTED_BIAS 2 give 10 - 1 + 0.5 - 2 = 7.5.
        /// </summary>
        [DebugItem]
        public double STICK_SHAKER_AOA => NORMAL_STICK_SHAKER_AOA - AOA_MC + AOA_SB - SELECTED_BIAS;

        /// <summary>
        /// Set when ALVANE exceeds STICK_SHAKER_AOA; with 7.5 as above, an ALVANE of 8 warns and an
        /// ALVANE of 7.5 does not.
        /// </summary>
        [DebugItem]
        public bool STALL_WARN => -STICK_SHAKER_AOA + ALVANE > 0.0;

        /// <summary>
        /// &amp;&amp; binds tighter than ||. Either the speed floor leg (enabled, warning, V_CAS
        /// not below 60, no V_CAS fault) or the stall leg must hold, and then AIR_MODE and no
        /// internal faults are both required.
        /// </summary>
        [DebugItem]
        public bool STICK_SHAKER => (SPEED_FLOOR_ENABLED
                                     && SPEED_FLOOR_WARNING
                                     && !(V_CAS < 60.0) && !V_CAS_FAULT
                                     || STALL_WARN && !AOA_FAULT)
                                    && AIR_MODE && !INTERNAL_FAULTS;

        /// <summary>
        /// Requires !AIR_MODE while STICK_SHAKER requires AIR_MODE, so the test and the live shaker
        /// are never true together.
        /// </summary>
        [DebugItem]
        public bool STICK_SHAKER_TEST => hasPower && !failed && !AIR_MODE && stickShakerTest.testing;

        /// <summary>
        /// COWL/Probe Anti-Ice valve in the TAI Module is open on either side
        /// </summary>
        [DebugItem]
        public bool COWL_TAI => AIR_MODE && (aircraft.heating.UpdateEmulator()[0] || aircraft.heating.UpdateEmulator()[1]);

        /// <summary>
        /// Wing Anti-Ice valve in TAI Module open
        /// </summary>
        [DebugItem]
        public bool WING_TAI => AIR_MODE && aircraft.heating.wingAntiIce.on;

        /// <summary>
        /// TAI System active
        /// </summary>
        [DebugItem]
        public bool TAI => COWL_TAI || WING_TAI;

        /// <summary>
        /// Uses the same side indexing as the air data reads and the HIGH_THRUST_BIAS engine
        /// array.
        /// </summary>
        [DebugItem]
        public double N1 => aircraft.PublishConfig()[!left ? 1 : 0];

        /// <summary>
        /// V_SQR keeps the divisor at least 1341 * 6400, so CTG stays finite for any V_CAS.
        /// </summary>
        [DebugItem]
        public double CTG => TG * 295.3 / (1341.0 * V_SQR);

        [DebugItem]
        public double TG => ShowDomain(N1);

        /// <summary>
        /// V_CAS is clamped to 80..255 before squaring; for example, 60 gives 6400 and 300 gives
        /// 65025.
        /// </summary>
        [DebugItem]
        public double V_SQR => Math.Pow(Math.Max(80.0, Math.Min(V_CAS, 255.0)), 2.0);

        /// <summary>
        /// Nonzero only with flaps not up and the same side's CloneAssistant value at or above 75,
        /// so at flaps up thrust never contributes to SELECTED_BIAS.
        /// </summary>
        [DebugItem]
        public double HIGH_THRUST_BIAS => !FLAPS_UP && aircraft.CloneAssistant()[!left ? 1 : 0] >= 75.0 ? AttachPath(CTG, FLAP_DETENTE > 5) : 0.0;

        /// <summary>
        /// Returns one entry per unit, unit 0 first. The PLI label reads each PluginFactory, and
        /// the two speed tape labels pass the label on to each QueueDesigner. Any other label, or a
        /// list without exactly two units, yields two NaN values flagged NCD.
        /// </summary>
        public static Zentenor429.DataStruct[] ClearStore(Zentenor429.DataLabelsEnum label)
                => isImplemented
                    ? (label == Zentenor429.DataLabelsEnum.SMYD_PLI
                        ? new Zentenor429.DataStruct[] { SMYDs[0].pli.UnregisterMenuItem(), SMYDs[1].pli.UnregisterMenuItem() }
                        : (label == Zentenor429.DataLabelsEnum.SMYD_SPEEDTAPE_VMNVR
                           || label == Zentenor429.DataLabelsEnum.SMYD_SPEEDTAPE_VSS
                                ? new Zentenor429.DataStruct[] { SMYDs[0].speedTape.UnregisterMenuItem(label), SMYDs[1].speedTape.UnregisterMenuItem(label) }
                                : new Zentenor429.DataStruct[]
                                  {
                                      new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD),
                                      new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD)
                                  }))
                    : new Zentenor429.DataStruct[]
                      {
                          new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD),
                          new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD)
                      };

        /// <summary>
        /// Builds a new SimpleCalibrator on every call from eight values, with 0 and 110 fixed and
        /// the rest taken from per-model tables. The cast to int drops any fraction toward zero.
        /// </summary>
        public double ShowDomain(double n1)
            => new SimpleCalibrator(
                new[]
                {
                    0,
                    (int) PackageDictionary.EditorContext.namesInitialized[acModel],
                    (int) PackageDictionary.EditorContext.generatorAvailable[acModel],
                    (int) PackageDictionary.EditorContext.namesInitialized[acModel],
                    (int) PackageDictionary.EditorContext.namesAvailable[acModel],
                    (int) PackageDictionary.EditorContext.pathDisposed[acModel],
                    110,
                    (int) PackageDictionary.EditorContext.pathDisposed[acModel]
                }).convert(n1);

        public double AttachPath(double ctg, bool highFlaps)
        {
            // HIGH_THRUST_BIAS passes FLAP_DETENTE > 5, so detents up to 5 read column 0 of each
            // per-model pair and higher detents read column 1.
            int modelIndex = highFlaps ? 1 : 0;

            // Same construction as ShowDomain: fixed 0s and a fixed 10 mixed with per-model values
            // truncated to int.
            return new SimpleCalibrator(
                new[]
                {
                    0,
                    0,
                    (int) PackageDictionary.EditorContext.activePath[acModel][modelIndex],
                    0,
                    (int) PackageDictionary.EditorContext.managerLength[acModel][modelIndex],
                    (int) PackageDictionary.EditorContext.parentNames[acModel][modelIndex],
                    10,
                    (int) PackageDictionary.EditorContext.parentNames[acModel][modelIndex]
                }).convert(ctg);
        }

        /// <summary>
        /// Returns null unless the list holds both units and index is below its count.
        /// </summary>
        public static DeviceOptions DisconnectAction(int index)
            => isImplemented && SMYDs.Count > index ? SMYDs[index] : null;

        public override void processSlow(double elapsed)
        {
            if (TAI)
            {
                // The target comes from the table for this model and detent. Example: moving from
                // 0 toward 2.0, the bias runs 0.75, then 1.5, then is clamped to 2.0 instead of
                // reaching 2.25.
                double dataValue = PackageDictionary.EditorContext.dataAvailable[acModel][FLAP_DETENTE];
                if (_limited_tai_bias < dataValue)
                {
                    _limited_tai_bias += 0.75;
                    if (_limited_tai_bias > dataValue)
                        _limited_tai_bias = (dataValue);
                }
                else if (_limited_tai_bias > dataValue)
                {
                    _limited_tai_bias -= 0.75;
                    if (_limited_tai_bias < dataValue)
                        _limited_tai_bias = (dataValue);
                }
            }
            else
            {
                // With TAI off, the bias decays to 0: a bias of 0.5 becomes -0.25 and is then
                // clamped to 0. A negative bias left from a negative target jumps straight to 0.
                if(_limited_tai_bias>0.0)
                    _limited_tai_bias -= 0.75;
                if(_limited_tai_bias<0.0)
                    _limited_tai_bias = (0.0);
            }
        }

        /// <summary>
        /// Keeps speedFloorEnabled in step with AIR_MODE. In the air, BatchBuildStub is called only
        /// while CloseDisk is false; on the ground, FindSelection is called only while
        /// DetachPciture is true, which is the flag SPEED_FLOOR_ENABLED reads.
        /// </summary>
        public override void processState()
        {
            if (AIR_MODE)
                if (!speedFloorEnabled.CloseDisk)
                    speedFloorEnabled.BatchBuildStub();
            if (!AIR_MODE)
                if (speedFloorEnabled.DetachPciture)
                    speedFloorEnabled.FindSelection();
        }

        internal sealed class MethodResolver : Element
        {
            private DeviceOptions smyd;
            private Element powerSource;

            /// <summary>
            /// Needs power and no failure, then either the live STICK_SHAKER or STICK_SHAKER_TEST.
            /// Because these two need opposite AIR_MODE values, at most one of them can hold at a
            /// time.
            /// </summary>
            [DebugItem]
            public bool Enabled => smyd.hasPower && !smyd.failed && (!smyd.AOA_FAULT && smyd.STICK_SHAKER || smyd.STICK_SHAKER_TEST);
        }

        internal sealed class PluginFactory : Element
        {
            /// <summary>
            /// Set by processState from CALC_PLI_FINAL and returned by UnregisterMenuItem, so
            /// readers see the last processed value.
            /// </summary>
            [DebugItem]
            public double _pli;
            [DebugItem]
            public Zentenor429.DataFlags ssm => _ssm;
                    private Zentenor429.DataFlags _ssm;
            private RegistryLoader AoA;
            private double _AoA;
            private bool _pli_popup;
            private DeviceOptions smyd;

            private DriveOptions pliPopUpDelay;

            /// <summary>
            /// Example: a V_SS of 120 gives 136.8; processState compares V_CAS against this value
            /// and against this value plus 5.
            /// </summary>
            [DebugItem]
            public double V_PLI => smyd.speedTape.V_SS * 1.14;

            [DebugItem]
            public double CALC_PLI_1 => (smyd.V_CAS - smyd.SPEED_FLOOR_SCHEDULE) * 0.9;

            /// <summary>
            /// _AoA here holds the value stored at the end of the previous processState, because
            /// _pli is taken before _AoA is refreshed.
            /// </summary>
            [DebugItem]
            public double CALC_PLI_2 => -_AoA + smyd.STICK_SHAKER_AOA;

            [DebugItem]
            public double CALC_PLI_SELECT_LOW => Math.Min(CALC_PLI_1, CALC_PLI_2);

            /// <summary>
            /// With the speed floor enabled, the smaller of the speed and AOA margins is used;
            /// otherwise only the AOA margin counts.
            /// </summary>
            [DebugItem]
            public double CALC_PLI_X => smyd.SPEED_FLOOR_ENABLED ? CALC_PLI_SELECT_LOW : CALC_PLI_2;

            /// <summary>
            /// Two-piece scaling split at -3.41: above it the result is X / 1.706, and below it X /
            /// 7.078 - 1.518. For example, 3.412 gives 2.0 and -7.078 gives -2.518, and both pieces
            /// give about -2.0 at the split.
            /// </summary>
            [DebugItem]
            public double CALC_PLI_A => CALC_PLI_X > -3.41 ? 1.706 : 7.078;

            [DebugItem]
            public double CALC_PLI_B => CALC_PLI_X > -3.41 ? 0.0 : -1.518;

            [DebugItem]
            public double CALC_PLI => CALC_PLI_X / CALC_PLI_A + CALC_PLI_B;

            /// <summary>
            /// Caps CALC_PLI so that CALC_PLI plus pitch never exceeds 30.
            /// </summary>
            [DebugItem]
            public double CALC_PLI_UPPER_LIMIT => -smyd.PITCH_ANGLE + 30.0;

            [DebugItem]
            public double CALC_PLI_LIMITER => Math.Min(CALC_PLI_UPPER_LIMIT, CALC_PLI);

            /// <summary>
            /// In the air this always holds. On the ground it needs pitch plus CALC_PLI above 15
            /// and V_CAS above 80; otherwise CALC_PLI_FINAL is fixed at 15.
            /// </summary>
            [DebugItem]
            public bool CALC_PLI_3 => smyd.PITCH_ANGLE + CALC_PLI > 15.0 && smyd.V_CAS > 80.0 || smyd.AIR_MODE;

            [DebugItem]
            public double CALC_PLI_FINAL => CALC_PLI_3 ? CALC_PLI_LIMITER : 15.0;

            /// <summary>
            /// PLI value for messages WITHOUT PITCH_ANGLE
            /// </summary>
            [DebugItem]
            public double PLI_ABS => CALC_PLI_FINAL + smyd.PITCH_ANGLE;

            [DebugItem]
            public bool PLI_POPUP => _pli_popup;

            public Zentenor429.DataStruct UnregisterMenuItem() => new Zentenor429.DataStruct(_pli, ssm);

            public override void processState()
            {
                // NCD when unpowered or failed, NO while the popup is set or flaps are not up, and
                // FT otherwise. PLI_POPUP still holds the previous call's latch here, because
                // _pli_popup is updated further down.
                _ssm = !smyd.hasPower || smyd.failed
                    ? Zentenor429.DataFlags.NCD
                    : (PLI_POPUP || !smyd.FLAPS_UP
                        ? Zentenor429.DataFlags.NO
                        : Zentenor429.DataFlags.FT);

                _pli = CALC_PLI_FINAL;
                // The two tests leave a 5-unit band between them. With V_PLI at 136.8, V_CAS 140
                // sets neither, 142 sets more and 130 sets less.
                bool more = smyd.V_CAS > 5.0 + V_PLI;
                bool less = smyd.V_CAS < V_PLI;

                // BatchBuildStub runs only while more holds and CloseDisk is false, and
                // FindSelection runs once more drops while CloseDisk is true.
                if (more && !pliPopUpDelay.CloseDisk)
                {
                    pliPopUpDelay.BatchBuildStub();
                }
                if(!more && pliPopUpDelay.CloseDisk)
                    pliPopUpDelay.FindSelection();

                // Latch: set when V_CAS falls below V_PLI and held while
                // pliPopUpDelay.DetachPciture stays false. It is forced off outside AIR_MODE, on a
                // V_CAS fault, or when the popup is disabled.
                _pli_popup = (!pliPopUpDelay.DetachPciture && _pli_popup || less) && smyd.AIR_MODE && !smyd.V_CAS_FAULT && !smyd.PLI_POPUP_DISABLE;

                // Refreshed last, so the next call's CALC_PLI_2 uses this value.
                _AoA = AoA.FormatContext(smyd.ALVANE);
            }
        }

        internal sealed class QueueDesigner : Element
        {
            private double _v_mnvr;
            private RegistryLoader AoA;
            private double _AoA;
            private double _v_ss;
            private DeviceOptions smyd;
            private DriveOptions airMode;
            private DriveOptions groundMode;

            /// <summary>
            /// True when airMode.DetachPciture holds, or, failing that, when groundMode.CloseDisk
            /// is true and groundMode.DetachPciture is false.
            /// </summary>
            [DebugItem]
            public bool SPEED_TAPE_AIR_MODE => !airMode.DetachPciture && groundMode.CloseDisk && groundMode.DetachPciture == false || airMode.DetachPciture;

            /// <summary>
            /// The load factor is clamped to 0.5..1.5, so the square root in V_MNVR_FINAL is always
            /// of a positive value.
            /// </summary>
            [DebugItem]
            public double N_LOAD => Math.Max(0.5, Math.Min(1.5, smyd.aircraft.HideAssistant));
            /// <summary>
            /// Example: V_SS 120 with N_LOAD 1 gives 137.1, and N_LOAD 0.5 gives about 193.9. This
            /// reads the cached V_SS, which processState sets just before it.
            /// </summary>
            [DebugItem]
            public double V_MNVR_FINAL => V_SS * 1.1425 / Math.Sqrt(N_LOAD);
            [DebugItem]
            public double V_MNVR => _v_mnvr;

            private Zentenor429.DataFlags _vmnvr_ssm
            {
                get
                {
                    if (smyd.failed || !smyd.hasPower)
                        return Zentenor429.DataFlags.NCD;
                    // FT outside speed tape air mode, or with flaps up and this side's airdata
                    // reading above 22000; NO otherwise. [left ? 0 : 1] picks the same side as the
                    // [!left ? 1 : 0] used elsewhere.
                    if (!SPEED_TAPE_AIR_MODE || smyd.FLAPS_UP && smyd.aircraft.navigation.adirs.airdata.DetachPciture()[smyd.left ? 0 : 1] > 22000)
                        return Zentenor429.DataFlags.FT;
                    return Zentenor429.DataFlags.NO;
                }
            }

            /// <summary>
            /// A negative numerator becomes 0 and a non-positive denominator becomes 0.001, so the
            /// root is always real. Example: numerator 0.8, denominator 1.25 and V_CAS 150 give
            /// sqrt(0.64) * 150 = 120.
            /// </summary>
            [DebugItem]
            public double V_SSP => Math.Sqrt((V_SSP_N < 0.0 ? 0.0 : V_SSP_N) / (V_SSP_D <= 0.0 ? 0.001 : V_SSP_D)) * smyd.V_CAS;
            [DebugItem]
            public double V_SSP_CL => util.bilinearInterpolate((float) MACH, (float) smyd.ALVANE, PackageDictionary.EditorContext.filterID);
            [DebugItem]
            public double V_SSP_CLSB => util.bilinearInterpolate((float) MACH, (float) smyd.ALVANE, PackageDictionary.EditorContext.lastPropStore);

            /// <summary>
            /// The numerator reads the filterID and lastPropStore tables at MACH and ALVANE, and
            /// V_SSP_D reads the same two tables at MACH_SS and AOA_SSP.
            /// </summary>
            [DebugItem]
            public double V_SSP_N => V_SSP_CL + V_SSP_CLSB * smyd.KSB;

            [DebugItem]
            public double V_SSP_CLSSP => util.bilinearInterpolate((float) MACH_SS, (float) smyd.AOA_SSP, PackageDictionary.EditorContext.filterID);

            [DebugItem]
            public double V_SSP_CLSSSB => util.bilinearInterpolate((float) MACH_SS, (float) smyd.AOA_SSP, PackageDictionary.EditorContext.lastPropStore);

            [DebugItem]
            public double V_SSP_D => V_SSP_CLSSSB * smyd.KSB + V_SSP_CLSSP;

            private double MACH => smyd.MACH;

            /// <summary>
            /// Buckets MACH into 1..5 using inclusive upper bounds of 0.35, 0.45, 0.55 and 0.65;
            /// 0.5 gives 3. NaN fails every test and gives 5.
            /// </summary>
            [DebugItem]
            public int MACH_INDEX => MACH <= 0.35 ? 1 :
                                    (MACH > 0.35 && MACH <= 0.45 ? 2 :
                                    (MACH > 0.45 && MACH <= 0.55 ? 3 :
                                    (MACH > 0.55 && MACH <= 0.65 ? 4 : 5)));

            public double V_SS => _v_ss;

            /// <summary>
            /// With the speed floor enabled, V_SS never drops below SPEED_FLOOR_SCHEDULE.
            /// </summary>
            [DebugItem]
            public double V_SS_FINAL => !smyd.SPEED_FLOOR_ENABLED ? V_SS_CALC_2 : Math.Max(V_SS_CALC_2, smyd.SPEED_FLOOR_SCHEDULE);
            /// <summary>
            /// processState refreshes _AoA before it reads V_SS_FINAL, so these lookups use the
            /// current cycle's value.
            /// </summary>
            [DebugItem]
            public double V_SS_CL1 => util.bilinearInterpolate((float) smyd.FLAP_DETENTE, (float) _AoA, PackageDictionary.EditorContext.nodeAvailable);
            [DebugItem]
            public double V_SS_CL2 => util.bilinearInterpolate((float) MACH_INDEX, (float) _AoA, PackageDictionary.EditorContext.addressCollection);
            /// <summary>
            /// With flaps not up, the nodeAvailable table is indexed by FLAP_DETENTE; with flaps
            /// up, the addressCollection table is indexed by MACH_INDEX.
            /// </summary>
            [DebugItem]
            public double V_SS_CL => !smyd.FLAPS_UP ? V_SS_CL1 : V_SS_CL2;
            [DebugItem]
            public double V_SS_CLSS1 => util.bilinearInterpolate(smyd.FLAP_DETENTE, (float) smyd.STICK_SHAKER_AOA, PackageDictionary.EditorContext.nodeAvailable);
            [DebugItem]
            public double V_SS_CLSS2 => util.bilinearInterpolate(MACH_INDEX, (float) smyd.STICK_SHAKER_AOA, PackageDictionary.EditorContext.addressCollection);
            [DebugItem]
            public double V_SS_CLSS => !smyd.FLAPS_UP ? V_SS_CLSS1 : V_SS_CLSS2;
            /// <summary>
            /// Square root of the ratio between the table values at the filtered AOA and at
            /// STICK_SHAKER_AOA, scaled by V_CAS.
            /// </summary>
            [DebugItem]
            public double V_SS_CALC_1 => Math.Sqrt(V_SS_CL / V_SS_CLSS) * smyd.V_CAS;
            /// <summary>
            /// Flaps up with the popup enabled uses V_SSP; every other case uses V_SS_CALC_1.
            /// </summary>
            [DebugItem]
            public double V_SS_CALC_2 => smyd.FLAPS_UP && !smyd.PLI_POPUP_DISABLE ? V_SSP : V_SS_CALC_1;

            private Zentenor429.DataFlags _vss_ssm
            {
                get
                {
                    // NCD when failed or unpowered, NO in speed tape air mode, and FT otherwise.
                    if (smyd.failed || !smyd.hasPower)
                        return Zentenor429.DataFlags.NCD;
                    if (SPEED_TAPE_AIR_MODE)
                        return Zentenor429.DataFlags.NO;
                    return Zentenor429.DataFlags.FT;
                }
            }

            /// <summary>
            /// Same table pattern as V_SSP, but the denominator is taken at MACH and
            /// STICK_SHAKER_AOA and the result is scaled by MACH; AOA_MCP and AOA_SBP read it.
            /// </summary>
            [DebugItem]
            public double MACH_SS => Math.Sqrt(MACH_SS_N / MACH_SS_D) * MACH;
            [DebugItem]
            public double MACH_SS_CL => util.bilinearInterpolate((float) MACH, (float) smyd.ALVANE, PackageDictionary.EditorContext.filterID);
            [DebugItem]
            public double MACH_SS_CLSB => util.bilinearInterpolate((float) MACH, (float) smyd.ALVANE, PackageDictionary.EditorContext.lastPropStore);
            [DebugItem]
            public double MACH_SS_N => MACH_SS_CL + MACH_SS_CLSB * smyd.KSB;
            [DebugItem]
            public double MACH_SS_CLSS => util.bilinearInterpolate((float) MACH, (float) smyd.STICK_SHAKER_AOA, PackageDictionary.EditorContext.filterID);
            [DebugItem]
            public double MACH_SS_CLSSSB => util.bilinearInterpolate((float) MACH, (float) smyd.STICK_SHAKER_AOA, PackageDictionary.EditorContext.lastPropStore);
            [DebugItem]
            public double MACH_SS_D => MACH_SS_CLSS + MACH_SS_CLSSSB * smyd.KSB;

            /// <summary>
            /// Order matters: the mode objects are updated first, then _AoA, then _v_ss, then
            /// _v_mnvr, which reads the new _v_ss.
            /// </summary>
            public override void processState()
            {
                if (smyd.AIR_MODE && !airMode.CloseDisk)
                    airMode.BatchBuildStub();
                if (!smyd.AIR_MODE && airMode.DetachPciture)
                    airMode.FindSelection();


                // Mirrors the airMode handling with the AIR_MODE test inverted.
                if (!smyd.AIR_MODE && !groundMode.CloseDisk)
                    groundMode.BatchBuildStub();
                if (smyd.AIR_MODE && groundMode.DetachPciture)
                    groundMode.FindSelection();

                _AoA = AoA.FormatContext(smyd.ALVANE);

                _v_ss = V_SS_FINAL;
                _v_mnvr = V_MNVR_FINAL;
            }

            /// <summary>
            /// Returns the values cached by processState. Any label other than the two speed tape
            /// labels gives NaN with NCD.
            /// </summary>
            public Zentenor429.DataStruct UnregisterMenuItem(Zentenor429.DataLabelsEnum label)
            {
                double valueBuffer = double.NaN;
                var ssm = Zentenor429.DataFlags.NCD;

                switch (label)
                {
                    case Zentenor429.DataLabelsEnum.SMYD_SPEEDTAPE_VMNVR:
                        valueBuffer = V_MNVR;
                        ssm = _vmnvr_ssm;
                        break;
                    case Zentenor429.DataLabelsEnum.SMYD_SPEEDTAPE_VSS:
                        valueBuffer = V_SS;
                        ssm = _vss_ssm;
                        break;
                    default:
                        break;
                }
                return new Zentenor429.DataStruct(valueBuffer, ssm);
            }
        }
    }
}
