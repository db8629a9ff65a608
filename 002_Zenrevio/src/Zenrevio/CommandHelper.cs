/*
 * Models two IRS units at irs[0] and irs[1], and the keypad and display that drive them.
 * CommandHelper routes each output request through irsSwitch: state 1 feeds both sides from unit
 * 0, and state 2 feeds both from unit 1. Each ConfigFactory does three things. processState runs a
 * mode machine from its selector and its DateTime timers, where DateTime.MinValue means a timer is
 * not running. processDemand follows bus power, and processSlow grows drift that the output
 * getters apply. TextFileInvoker gathers key presses into a two-line buffer that overrides the
 * display while it exists. ENT passes a heading through CloneDeployment, or a position through
 * SaveSymbol into static fields shared by every unit. A self-test started through testRunning and
 * testStart is stepped from processState and forces test flags onto the data outputs.
 */
using BeldaLor;
using CyvoTor;
using ObdeTro;
using System.Linq;
using System;

namespace ZenreVio
{
    internal sealed partial class CommandHelper : Element
    {
        /// <summary>
        /// Source of bank and of the navigation.adirs object, whose ISDUTestMode, IRTestMode and
        /// irs are read by IRSLightTest, CloseSymbol and RemoveTreeNode.
        /// </summary>
        private PathTree _airData;
        public LCD display;
        /// <summary>
        /// Its state picks which unit feeds each side. 0 keeps unit 0 left and unit 1 right, 1
        /// feeds both from unit 0, and 2 feeds both from unit 1.
        /// </summary>
        public ISwitch irsSwitch;
        /// <summary>
        /// Its state is used directly as an index into irs for the displayed unit, so it must be 0
        /// or 1.
        /// </summary>
        public ISwitch sysDspl;
        /// <summary>
        /// Its state is the row passed to SearchConfig and RemoveRegistry: 0 track and ground
        /// speed, 2 position, 3 wind, 4 heading or alignment. CloseSymbol also uses it to pick
        /// which lamps are lit.
        /// </summary>
        public ISwitch dsplSel;
        /// <summary>
        /// Passed down as the water/western flag. When set, typed entries show without dots and
        /// unit positions show without separators inside the coordinates.
        /// </summary>
        public bool straightDisplayMode;
        /// <summary>
        /// Set by BuildStub once the position is found within 4 of the route airport. After that,
        /// BuildStub returns false at once until something clears this field.
        /// </summary>
        public bool inhibitVerifyPosition;
        /// <summary>
        /// When it holds an entry, it wins over unit data in RebuildContext, SaveBookmark and
        /// ResolveMethod, and it lights every lamp through CloseSymbol.
        /// </summary>
        private TextFileInvoker keypad;
        /// <summary>
        /// Second offsets from testStart, read in order, that end the FT phase, the FW phase and
        /// the IR-only FW phase of the self-test in ConnectAddin.
        /// </summary>
        internal int[] testTimers;
        /// <summary>
        /// While set, processState steps the test each tick; ConnectAddin clears it when the last
        /// phase ends.
        /// </summary>
        internal bool testRunning;
        internal bool ISDUTestMode;
        /// <summary>
        /// Flags forced during the self-test; null means live data. RemoveTreeNode, bank_zentenor
        /// and QuoteProcess check the IRTestMode of navigation.adirs.
        /// </summary>
        internal Zentenor429.DataFlags? ADRTestMode;
        internal Zentenor429.DataFlags? IRTestMode;
        /// <summary>
        /// Moment the running test began; reset to DateTime.MinValue when it ends.
        /// </summary>
        private DateTime testStart;
        /// <summary>
        /// The units, addressed as 0 and 1 everywhere in this class, usually after the irsSwitch
        /// mapping.
        /// </summary>
        public CommandHelper.ConfigFactory[] irs { get; private set; }
        /// <summary>
        /// Pitot and static port data read for the ADR labels in ClearStore, indexed 0 and 1
        /// without the irsSwitch mapping.
        /// </summary>
        public ActivatorContext airdata { get; private set; }

        /// <summary>
        /// Returns the left and right words for a label. ADIRU_1 and ADIRU_2 follow irsSwitch:
        /// state 0 gives 0 and 1, state 1 gives 0 and 0, state 2 gives 1 and 1, and any other state
        /// gives 1 and 0. ADR labels ignore the switch. A label without a case gets four FW entries
        /// of 0.0, not two.
        /// </summary>
        internal Zentenor429.DataStruct[] ClearStore(Zentenor429.DataLabelsEnum label)
        {
            int ADIRU_1 = (irsSwitch.getState() == 0 || irsSwitch.getState() == 1) ? 0 : 1;
            int ADIRU_2 = (irsSwitch.getState() == 0 || irsSwitch.getState() == 2) ? 1 : 0;

            switch (label)
            {
                case Zentenor429.DataLabelsEnum.ADR_IAS:
                    return new Zentenor429.DataStruct[]
                    {
                        this.airdata.pitot[0].ias_zentenor, this.airdata.pitot[1].ias_zentenor
                    };
                case Zentenor429.DataLabelsEnum.ADR_ALTITUDE:
                    return new Zentenor429.DataStruct[]
                    {
                        this.airdata.staticPort[0].alt_zentenor, this.airdata.staticPort[1].alt_zentenor
                    };
                case Zentenor429.DataLabelsEnum.IR_BANK:
                    return new Zentenor429.DataStruct[]
                    {
                        this.irs[ADIRU_1].bank_zentenor, this.irs[ADIRU_2].bank_zentenor
                    };
                case Zentenor429.DataLabelsEnum.IR_PITCH:
                    return new Zentenor429.DataStruct[]
                    {
                        this.irs[ADIRU_1].QuoteProcess(), this.irs[ADIRU_2].QuoteProcess()
                    };
                // RemoveTreeNode takes a bool, so each index becomes "is unit 0": index 0 gives
                // true, index 1 gives false.
                case Zentenor429.DataLabelsEnum.IR_VS:
                    return new Zentenor429.DataStruct[]
                    {
                        this.RemoveTreeNode(ADIRU_1 != 1),
                        this.RemoveTreeNode(ADIRU_2 != 1)
                    };
            }
            return new Zentenor429.DataStruct[]
            {
                new Zentenor429.DataStruct(0.0, Zentenor429.DataFlags.FW, null, null),
                new Zentenor429.DataStruct(0.0, Zentenor429.DataFlags.FW, null, null),
                new Zentenor429.DataStruct(0.0, Zentenor429.DataFlags.FW, null, null),
                new Zentenor429.DataStruct(0.0, Zentenor429.DataFlags.FW, null, null)
            };

        }

        /* ISDU TEST */
        public bool IRSLightTest
        {
            // Reads ISDUTestMode through _airData.navigation.adirs. The keypad ENT and CLR lamps
            // light from this during the test.
            get
            {
                return this._airData.navigation.adirs.ISDUTestMode;
            }
        }

        /// <summary>
        /// True when any unit's selector is at position 3 (AddPage), even before that unit has
        /// reached ATT mode. The keypad uses it to allow an H heading entry.
        /// </summary>
        public bool anyIRSInATT
        {
            get
            {
                return irs.Any(ib => ib.AddPage());
            }
        }

        /// <summary>
        /// Display lines for the unit chosen by sysDspl and the row chosen by dsplSel. When that
        /// unit has nothing to show for the row, the array is empty.
        /// </summary>
        public string[] DeployStub(bool water)
        {
            return this.irs[this.sysDspl.getState()].SearchConfig(this.dsplSel.getState(), water);
        }

        /// <summary>
        /// Lamp rule for lamp pg1, 0 to 5, one lamp per getter below. During the ISDU test, or
        /// while a keypad entry is shown, every lamp is lit. Otherwise dsplSel 0 and 4 light lamp
        /// 1, 3 lights lamp 2, 2 lights all six, and any other state lights none.
        /// </summary>
        private bool CloseSymbol(int pg1)
        {
            /* ISDU TEST */
            if (this._airData.navigation.adirs.ISDUTestMode)
            {
                return true;
            }

            if (this.keypad.isDisplayOverride)
                return true;
            switch (this.dsplSel.getState())
            {
                case 0:
                    return pg1 == 1;
                case 2:
                    return true;
                case 3:
                    return pg1 == 2;
                case 4:
                    return pg1 == 1;
                default:
                    return false;
            }
        }

        /// <summary>
        /// IR_VS word for unit 0 (firstUnit) or unit 1, checked in order. An active IR test
        /// overrides a healthy unit with -500. Failed, OFF, SHUTDOWN or ALIGNFAIL gives FW.
        /// Aligning modes give NaN with NCD. NAV, ATT and INITIALATT pass the matching static
        /// port's vs with NO.
        /// </summary>
        internal Zentenor429.DataStruct RemoveTreeNode(bool firstUnit)
        {
            // The unit comes from navigation.adirs.irs, and the vs from navigation.adirs.airdata,
            // not from this object's own fields.
            ConfigFactory unit = this._airData.navigation.adirs.irs[firstUnit ? 0 : 1];
            /*  ISDU TEST */
            if (this._airData.navigation.adirs.IRTestMode.HasValue && !unit.failed)
                return new Zentenor429.DataStruct(-500.0, this._airData.navigation.adirs.IRTestMode.Value, null, null);
            if (unit.failed || unit.mode == ConfigFactory.INSMode.OFF || unit.mode == ConfigFactory.INSMode.SHUTDOWN || unit.mode == ConfigFactory.INSMode.ALIGNFAIL)
                return new Zentenor429.DataStruct(0.0, Zentenor429.DataFlags.FW, null, null);
            if (unit.mode == ConfigFactory.INSMode.QUICKALIGN || unit.mode == ConfigFactory.INSMode.NEEDPOS || unit.mode == ConfigFactory.INSMode.ALIGN)
                return new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD, null, null);
            return new Zentenor429.DataStruct(this._airData.navigation.adirs.airdata.staticPort[firstUnit ? 0 : 1].vs, Zentenor429.DataFlags.NO, null, null);
        }

        /// <summary>
        /// Fills left and right IRSAlignType values after the irsSwitch substitution; transfer is
        /// true whenever the switch is not at 0. Example: state 2 copies unit 1's information to
        /// both sides.
        /// </summary>
        public void ClearContext(out int leftInformation, out int rightInformation, out bool transfer)
        {
            ConfigFactory a = irs[0];
            ConfigFactory b = irs[1];

            if (irsSwitch.getState() == 1)
            {
                b = a;
            }
            else if (irsSwitch.getState() == 2)
            {
                a = b;
            }
            // The cast exposes the IRSAlignType bits as an int; hasPosition and hasHeading test
            // bits 2 and 4 of the same value.
            leftInformation = (int)a.information;
            rightInformation = (int)b.information;
            transfer = irsSwitch.getState() != 0;
        }

        /// <summary>
        /// Three bank values: unit 0, unit 1, then this PathTree's own bank.
        /// </summary>
        public double[] EnableEditor()
        {
            double[] result = new double[3];
            result[0] = irs[0].bank;
            result[1] = irs[1].bank;
            result[2] = this._airData.bank;
            return result;
        }

        /// <summary>
        /// Position of one unit, or both nulls when that unit has no position. unitIndex counts
        /// only with irsSwitch at 0. There, a null index prefers unit 0 and falls back to unit 1
        /// when unit 0 lacks position. Any other switch state forces unit 0 (state 1) or unit 1.
        /// </summary>
        public void JoinEditor(out double? latitude, out double? longitude, int? unitIndex)
        {
            // -1 marks "no preference" so the hasPosition fallback below can choose.
            int index = unitIndex ?? -1;
            if (this.irsSwitch.getState() == 0)
            {
                if (index == -1)
                    index = this.irs[0].hasPosition ? 0 : 1;
            }
            else index = this.irsSwitch.getState() == 1 ? 0 : 1;
            if (!this.irs[index].hasPosition)
            {
                latitude = longitude = null;
                return;
            }
            latitude = this.irs[index].latitude;
            longitude = this.irs[index].longitude;
        }

        public void JoinEditor(out double? latitude, out double? longitude)
        {
            JoinEditor(out latitude, out longitude, null);
        }

        /// <summary>
        /// True only when both sides have position after the irsSwitch substitution. With state 1
        /// or 2 this reduces to the one selected unit.
        /// </summary>
        public bool EditFunction()
        {
            ConfigFactory a = irs[0];
            ConfigFactory b = irs[1];

            if (irsSwitch.getState() == 1)
            {
                b = a;
            }
            else if (irsSwitch.getState() == 2)
            {
                a = b;
            }
            if (a.hasPosition)
                return b.hasPosition;
            return false;
        }

        /// <summary>
        /// Text of the shared entered position: latitude, a template separator, then longitude.
        /// Null until both halves are stored.
        /// </summary>
        public string EditClient()
        {
            if (!CommandHelper.ConfigFactory.initialLat.HasValue || !CommandHelper.ConfigFactory.initialLon.HasValue)
                return null;
            return string.Concat(CommandHelper.ConfigFactory.initialLat.Value, NetworkConverter.AttachTemplate(4647), CommandHelper.ConfigFactory.initialLon.Value);
        }

        /// <summary>
        /// True while any unit is in ALIGN or NEEDPOS; QUICKALIGN does not count.
        /// </summary>
        public bool SearchBuilder()
        {
            return this.irs.Any(ib => ib.aligning);
        }

        /// <summary>
        /// Stores a typed position in the static fields shared by every ConfigFactory, but only
        /// while a unit is aligning; otherwise the entry is dropped. ConfigFactory.processState
        /// checks it against the true position, and processSlow clears it once no unit aligns.
        /// </summary>
        public void SaveSymbol(double latitude, double longitude)
        {
            if (!this.SearchBuilder())
                return;
            CommandHelper.ConfigFactory.initialLat = latitude;
            CommandHelper.ConfigFactory.initialLon = longitude;
        }

        /// <summary>
        /// Applies a typed heading to each unit that needs one: heading unknown, or in ATT. The
        /// delta from util.headingDelta against the aircraft heading becomes that unit's
        /// headingDrift through QuoteMenu.
        /// </summary>
        internal void CloneDeployment(float headingDelta)
        {
            foreach (CommandHelper.ConfigFactory configFactory in this.irs)
            {
                if (configFactory.needHeading)
                    configFactory.QuoteMenu(util.headingDelta(headingDelta, PathTree.EditClient.heading));
            }
        }

        public bool needPosEntry
        {
            get
            {
                return this.irs.Any(ib => ib.needPosEntry);
            }
        }

        /// <summary>
        /// True when either unit is in ALIGNFAIL, which is what ConfigFactory.motion reports.
        /// </summary>
        public bool motion
        {
            get
            {
                if (!this.irs[0].motion)
                    return this.irs[1].motion;
                return true;
            }
        }

        /// <summary>
        /// Maps a requested unit to the one irsSwitch feeds: state 1 forces 0, state 2 forces 1,
        /// and other states keep unitIndex.
        /// </summary>
        private int CheckComponent(int unitIndex)
        {
            switch (this.irsSwitch.getState())
            {
                case 1:
                    return 0;
                case 2:
                    return 1;
                default:
                    return unitIndex;
            }
        }

        internal double UpdateEmulator(int unitIndex)
        {
            return this.irs[this.CheckComponent(unitIndex)].EnableReference();
        }

        internal double ChangeLine(int unitIndex)
        {
            return this.irs[this.CheckComponent(unitIndex)].ConnectCommand();
        }

        /// <summary>
        /// Steps the self-test from testStart. ISDUTestMode holds for the first 3 seconds in every
        /// case; the timed phases run only when DiskSet.instance.rd or commercial is set. Example
        /// with testTimers {5, 10, 15}: 0–5 s both flags FT, 5–10 s both FW, 10–15 s IR FW with ADR
        /// null, then the test ends. Each limit is checked only after the earlier ones have passed.
        /// </summary>
        private void ConnectAddin()
        {
            DateTime now1 = DateTime.Now;
            // Recomputed on every call, so this flag drops 3 seconds in even when the timed phases
            // below are skipped.
            ISDUTestMode = now1.CompareTo(this.testStart.AddSeconds(3.0)) < 0;
            if (!DiskSet.instance.rd && !DiskSet.instance.commercial)
                return;
            DateTime now2 = DateTime.Now;
            if (now2.CompareTo(this.testStart.AddSeconds(this.testTimers[0])) < 0)
            {
                this.ADRTestMode = Zentenor429.DataFlags.FT;
                this.IRTestMode = Zentenor429.DataFlags.FT;
            }
            else
            {
                now2 = DateTime.Now;
                if (now2.CompareTo(this.testStart.AddSeconds(this.testTimers[1])) < 0)
                {
                    this.ADRTestMode = Zentenor429.DataFlags.FW;
                    this.IRTestMode = Zentenor429.DataFlags.FW;
                }
                else
                {
                    now2 = DateTime.Now;
                    if (now2.CompareTo(this.testStart.AddSeconds(this.testTimers[2])) < 0)
                    {
                        this.ADRTestMode = null;
                        this.IRTestMode = Zentenor429.DataFlags.FW;
                    }
                    else
                    {
                        // Clearing testRunning stops processState calling here. Nulling both flags
                        // returns every output to live data.
                        this.testRunning = false;
                        this.testStart = DateTime.MinValue;
                        this.IRTestMode = this.ADRTestMode = null;
                    }
                }
            }
        }

        public override void processState()
        {
            // The base update runs before the test step on every tick.
            base.processState();
            if (!this.testRunning)
                return;
            this.ConnectAddin();
        }

        /// <summary>
        /// JoinDatabase returns null when nothing is typed; only then is the unit's SearchConfig
        /// text shown. The lines go in as a single group with no int arrays.
        /// </summary>
        private LCDContent RebuildContext()
        {
            string[] lines = this.keypad.JoinDatabase(this.straightDisplayMode) ?? this.DeployStub(this.straightDisplayMode);
            return new LCDContent((int[])null, (int[])null, new string[][] { lines });
        }

        private bool DetachDatabase()
        {
            return this.needPosEntry;
        }

        private bool CleanDockingPane()
        {
            return this.motion;
        }

        /// <summary>
        /// True while all of these hold: on ground, not inhibited, the shown position exists, and
        /// it lies more than 4 (util.distance units) from the airport named by route 0. A distance
        /// within 4 sets inhibitVerifyPosition. Example: 6 returns true and keeps checking; 3
        /// returns false and latches. A missing key or unknown airport returns false without
        /// latching.
        /// </summary>
        private bool BuildStub()
        {
            if (!this.inhibitVerifyPosition && PathTree.EditClient.onGround)
            {
                double? latitude;
                double? longitude;
                this.JoinEditor(out latitude, out longitude);
                if (latitude.HasValue)
                {
                    if (longitude.HasValue)
                    {
                        // BatchBuildMethod of route 0 is used as the ICAO code that
                        // Airport.getByIcao looks up.
                        string key = PathTree.EditClient.navigation.fms.routes[0].BatchBuildMethod;
                        if (key == null)
                            return false;
                        CyvoTor.Airport byIcao = CyvoTor.Airport.getByIcao(key);
                        if (byIcao == null)
                            return false;
                        bool flag = util.distance(latitude.Value, longitude.Value, byIcao.lat, byIcao.lon) > 4.0;
                        if (!flag)
                            this.inhibitVerifyPosition = true;
                        return flag;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Value for the first line. A typed entry's digits come first, leaving pg2 at 1. Otherwise
        /// the displayed unit answers for the dsplSel row and sets pg2 to 10 when the number is in
        /// tenths.
        /// </summary>
        private double SaveBookmark(out int pg2)
        {
            pg2 = 1;
            int? nullable = this.keypad.RemoveRegistry(true);
            if (nullable.HasValue)
                return nullable.GetValueOrDefault();
            else
                return this.irs[this.sysDspl.getState()].RemoveRegistry(this.dsplSel.getState(), true, out pg2);
        }

        /// <summary>
        /// Same order as SaveBookmark, for the second line: the keypad and the unit are both asked
        /// with false.
        /// </summary>
        private double ResolveMethod(out int pg2)
        {
            pg2 = 1;
            int? nullable = this.keypad.RemoveRegistry(false);
            if (nullable.HasValue)
                return nullable.GetValueOrDefault();
            else
                return this.irs[this.sysDspl.getState()].RemoveRegistry(this.dsplSel.getState(), false, out pg2);
        }

        /// <summary>
        /// Lamp 0 is lit exactly when CloseSymbol(0) is true; the five getters below do the same
        /// for lamps 1 to 5.
        /// </summary>
        private IndicatorState PrintRegistry()
        {
            if (!this.CloseSymbol(0))
                return IndicatorState.OFF;
            else
                return IndicatorState.BRIGHT;
        }

        private IndicatorState SelectReference()
        {
            if (!this.CloseSymbol(1))
                return IndicatorState.OFF;
            else
                return IndicatorState.BRIGHT;
        }

        private IndicatorState LoadResource()
        {
            if (!this.CloseSymbol(2))
                return IndicatorState.OFF;
            else
                return IndicatorState.BRIGHT;
        }

        private IndicatorState BuildToolbar()
        {
            if (!this.CloseSymbol(3))
                return IndicatorState.OFF;
            else
                return IndicatorState.BRIGHT;
        }

        private IndicatorState ClearActivator()
        {
            if (!this.CloseSymbol(4))
                return IndicatorState.OFF;
            else
                return IndicatorState.BRIGHT;
        }

        private IndicatorState SortStub()
        {
            if (!this.CloseSymbol(5))
                return IndicatorState.OFF;
            else
                return IndicatorState.BRIGHT;
        }

        /// <summary>
        /// One IRS unit. processState moves mode on selector position and timers, processDemand
        /// follows bus power, and processSlow grows drift in NAV and ATT. The output getters apply
        /// that drift to the aircraft's true data.
        /// </summary>
        public sealed class ConfigFactory : Element
        {
            internal enum INSMode { NAV, ALIGN, QUICKALIGN, INITIALATT, ATT, SHUTDOWN, OFF, ALIGNFAIL, NEEDPOS }
            /// <summary>
            /// speedDrift grows from the biases in processSlow, drift integrates it into a position
            /// offset, and headingDrift offsets the heading in ATT or after a typed heading. A
            /// quick align clears only the speed terms; a full align clears speed, position and
            /// heading drift.
            /// </summary>
            double speedDriftX, speedDriftY;
            double biasX, biasY;
            double headingDrift, headingBias;
            double driftX, driftY;
            /// <summary>
            /// Entered position shared by every unit. SaveSymbol sets it, and processSlow clears it
            /// once no unit of navigation.adirs is aligning.
            /// </summary>
            internal static double? initialLat, initialLon;
            PathTree _airData;
            internal bool onDC { get; private set; }
            ISwitch selector;
            /// <summary>
            /// Starts OFF; the selector has to reach ALIGN or NAV before alignment begins.
            /// </summary>
            internal INSMode mode = INSMode.OFF;
            bool powerFail;
            bool left;
            bool booting;
            bool alignComplete;
            bool knowsHeading;
            Element ACBus, DCBus;
            /// <summary>
            /// Each timer holds the moment it expires; DateTime.MinValue marks one that is not
            /// running.
            /// </summary>
            DateTime shutdownTimer,
                alignmentTimer,
                quickAlignmentTimer,
                powerTimer,
                dcTimer,
                bootTimer,
                attDelayTimer,
                attCalibrationTimer;
            Failure alignmentLostFailure;
            /// <summary>
            /// Non-null while an alignment-lost failure is armed. Together with
            /// alignmentLostFailure it makes notAligned true, which forces a full alignment on the
            /// next NAV selection.
            /// </summary>
            ArmedFailure alignmentLost;
            /// <summary>
            /// Offset from the true position to an accepted entered position. error() stores it,
            /// and processSlow adds it to every later position.
            /// </summary>
            double alignErrorBearing;
            double alignErrorDistance;
            Failure posFault, totalFault;
            /// <summary>
            /// Bearing and distance from the aircraft's true position to the drifted one.
            /// processSlow computes them and getPosition replays them.
            /// </summary>
            double driftBearing;
            double driftDistance;

            public double bank
            {
                get { return _airData.bank; }
            }
            public Zentenor429.DataStruct bank_zentenor
            {
                // Checked in order. An IR test on a healthy unit returns 45 with the test flag.
                // Failed, ALIGNFAIL, OFF or SHUTDOWN gives parentVersion.NextDouble() times 360
                // with FW. Aligning modes give NaN with NCD. NAV, ATT and INITIALATT give the real
                // bank with NO.
                get
                {
                    /* Handle ISDU TEST */
                    if (!failed)
                        if (_airData.navigation.adirs.IRTestMode.HasValue)
                            return new Zentenor429.DataStruct(45, _airData.navigation.adirs.IRTestMode.Value, null, null);

                    if (failed || mode == INSMode.ALIGNFAIL || mode == INSMode.OFF || mode == INSMode.SHUTDOWN)
                        return new Zentenor429.DataStruct(PathTree.parentVersion.NextDouble() * 360, Zentenor429.DataFlags.FW, null, null);
                    if (mode == INSMode.ALIGN || mode == INSMode.NEEDPOS || mode == INSMode.QUICKALIGN)
                        return new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD, null, null);
                    return new Zentenor429.DataStruct(_airData.bank, Zentenor429.DataFlags.NO, null, null);
                }
            }
            [SDKBinding("latitude", "Latitude output from IRS")]
            public double latitude
            {
                get
                {
                    double latitude; double longitude;
                    getPosition(out latitude, out longitude);
                    return latitude;
                }
            }
            [SDKBinding("longitude", "Longitude output from IRS")]
            public double longitude
            {
                get
                {
                    double latitude; double longitude;
                    getPosition(out latitude, out longitude);
                    return longitude;
                }
            }
            /// <summary>
            /// Moves the true position by driftBearing and driftDistance. Outside NAV and ATT,
            /// processSlow does not update these, so their last values keep applying.
            /// </summary>
            void getPosition(out double latitude, out double longitude)
            {
                util.translate(_airData.latitude, _airData.longitude, driftBearing, driftDistance, out latitude, out longitude);
            }
            [SDKBinding("need_position_entry", "True if the IRS requires position entry")]
            public bool needPosEntry
            {
                get { return mode == INSMode.NEEDPOS; }
            }
            [SDKBinding("need_heading_entry", "True if the IRS requires heading entry")]
            public bool needHeading
            {
                // True when the heading is unknown, and also in ATT even once it is known, so a
                // typed heading always reaches ATT units.
                get { return !knowsHeading || mode == INSMode.ATT; }
            }
            /// <summary>True while the unit is switched on (not off and not shutting down).</summary>
            public bool on
            {
                get { return mode != INSMode.OFF && mode != INSMode.SHUTDOWN; }
            }

            /// <summary>True while the unit is in ATT mode, when the CDU asks for the IRS heading.</summary>
            public bool EditStream()
            {
                return mode == INSMode.ATT;
            }

            [SDKBinding("aligning", "True if the IRS is aligning")]
            public bool aligning
            {
                // QUICKALIGN is not counted, so SaveSymbol ignores positions typed during a quick
                // align.
                get { return mode == INSMode.ALIGN || mode == INSMode.NEEDPOS; }
            }
            public double headingMag
            {
                get { return MagDec.instance.trueToMagnetic(headingTrue, _airData.latitude, _airData.longitude); }
            }
            [SDKBinding("heading", "True heading output from IRS")]
            public double headingTrue
            {
                get
                {
                    // The result is wrapped into the range 0 to 360. Drift is subtracted, so it
                    // can fall on either side of that range.
                    double value = _airData.heading - headingDrift;
                    // Example: heading 5 with drift 10 gives -5, which becomes 355. One step keeps
                    // the range only while the drift stays within one turn.
                    if (value < 0) value += 360;
                    if (value >= 360) value -= 360;
                    return value;
                }
            }
            [SDKBinding("track", "True track output from IRS")]
            public double trackTrue
            {
                // Below 10 ground speed, the track falls back to headingTrue. Otherwise speedDrift
                // is added to the velocity built from RegisterOptions (degrees) and
                // GenerateTextFile(), and Atan2 gives the angle. Example: direction 90, speed 100,
                // no drift gives gsy 100 and gsx about 0, so track 90.
                get
                {
                    if (gs < 10) return headingTrue;
                    double heading = _airData.RegisterOptions * Math.PI / 180.0;
                    double gsy = Math.Sin(heading) * _airData.GenerateTextFile() + speedDriftY;
                    double gsx = Math.Cos(heading) * _airData.GenerateTextFile() + speedDriftX;
                    double value = Math.Atan2(gsy, gsx) * 180 / Math.PI;
                    if (value < 0) value += 360;
                    return value;
                }
            }
            [SDKBinding("groundspeed", "Ground speed output from IRS")]
            public double gs
            {
                // Same drifted velocity as trackTrue; its length is scaled by 1.944.
                get
                {
                    double heading = _airData.RegisterOptions * Math.PI / 180.0;
                    double gsy = Math.Sin(heading) * _airData.GenerateTextFile() + speedDriftY;
                    double gsx = Math.Cos(heading) * _airData.GenerateTextFile() + speedDriftX;
                    return Math.Sqrt(gsx * gsx + gsy * gsy) * 1.944;
                }
            }
            [SDKBinding("windspeed", "Wind speed output from IRS")]
            double windKTS
            {
                // On ground, the value is 100 minus ground speed, rounded and floored at 0: gs 30
                // gives 70, gs 120 gives 0. In the air, speed drift is subtracted from the
                // ProcessDatabase direction and the EditMenuItem speed divided by 1.944. The
                // length is then scaled back by 1.944.
                get
                {
                    if (_airData.onGround)
                    {
                        int windKTS = (int)Math.Round(100 - gs);
                        windKTS = windKTS < 0 ? 0 : windKTS;
                        return windKTS;
                    }
                    double heading = _airData.ProcessDatabase * Math.PI / 180.0;
                    double gsy = Math.Sin(heading) * _airData.EditMenuItem / 1.944 - speedDriftY;
                    double gsx = Math.Cos(heading) * _airData.EditMenuItem / 1.944 - speedDriftX;
                    return Math.Sqrt(gsx * gsx + gsy * gsy) * 1.944;
                }
            }
            [SDKBinding("windheading", "Wind heading output from IRS")]
            double windHeading
            {
                get
                {
                    // Direction of the same drifted vector as windKTS's airborne case, put into 0
                    // to 360. There is no ground case here.
                    double heading = _airData.ProcessDatabase * Math.PI / 180.0;
                    double gsy = Math.Sin(heading) * _airData.EditMenuItem / 1.944 - speedDriftY;
                    double gsx = Math.Cos(heading) * _airData.EditMenuItem / 1.944 - speedDriftX;
                    double value = Math.Atan2(gsy, gsx) * 180 / Math.PI;
                    if (value < 0) value += 360;
                    return value;
                }
            }
            /// <summary>
            /// Alignment time in minutes for a latitude, used with AddMinutes. The speedup option
            /// gives 1. Otherwise |latitude| from 60 to 70.2 gives 10, above 70.2 gives 17, and
            /// below 60 gives 5 + 5·sin. Example: 0 gives 5, 30 gives 7.5, 59 gives about 9.3.
            /// </summary>
            public static double ShowConnection(double latitude)
            {
                if (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.SPEEDUP_ALIGNMENT_TIME) != 0)
                    return 1;
                double coslat = Math.Abs(latitude); if (coslat >= 60 && coslat <= 70.2) return 10;
                if (coslat > 70.2) return 17;
                return 5 + 5 * Math.Sin(coslat * Math.PI / 180);
            }
            /// <summary>
            /// Stores bearing and distance from the true position to the entered one, then accepts
            /// the entry when that distance is below 100, so true means accepted. An accepted entry
            /// 50 off stays 50 off, because processSlow adds the stored offset.
            /// </summary>
            bool error(double latitude, double longitude)
            {
                alignErrorBearing = util.trueBearing(_airData.latitude, _airData.longitude, latitude, longitude);
                alignErrorDistance = util.distance(latitude, longitude, _airData.latitude, _airData.longitude);
                return (alignErrorDistance < 100);
            }


            /// <summary>
            /// Follows the buses each tick. Losing AC puts the unit on DC and starts a 5-minute
            /// dcTimer, only while that timer is MinValue. Losing DC too sets powerFail and a
            /// 2-second powerTimer unless the unit is OFF. Restored power clears the matching
            /// timer. An OFF unit reports not on DC and adds no demand; otherwise it draws 5 from
            /// DC or 0.5 from AC.
            /// </summary>
            public override void processDemand()
            {
                onDC = !ACBus.isActive();
                if (onDC && dcTimer.Equals(DateTime.MinValue))
                {
                    dcTimer = DateTime.Now.AddMinutes(5);
                }
                if (!onDC)
                    dcTimer = DateTime.MinValue;
                powerFail = onDC && !DCBus.isActive();
                if (powerFail && powerTimer.Equals(DateTime.MinValue) && mode != INSMode.OFF)
                {
                    powerTimer = DateTime.Now.AddSeconds(2);
                }
                if (!powerFail)
                    powerTimer = DateTime.MinValue;

                if (mode == INSMode.OFF)
                {
                    onDC = false;
                    return;
                }
                if (onDC)
                {
                    DCBus.incDemand(5);
                }
                else
                {
                    ACBus.incDemand(0.5);
                }
            }
            public bool hasHeading
            {
                get { return (((int)this.information & 4) != 0); }
            }
            public bool hasPosition
            {
                get { return (((int)this.information & 2) != 0); }
            }
            bool notAligned
            {
                get { return alignmentLost != null || alignmentLostFailure.failed; }
            }
            /// <summary>
            /// NAV with neither totalFault nor posFault gives all three align flags. ATT without
            /// totalFault gives ATT_ONLY, plus FULL_ALIGN only when the heading is known. Every
            /// other case, NAV with a posFault included, gives NO_ALIGN.
            /// </summary>
            public IRSAlignType information
            {
                get
                {
                    if (this.mode == INSMode.NAV)
                    {
                        if (!totalFault.failed)
                        {
                            if (!posFault.failed)
                                return IRSAlignType.FULL_ALIGN | IRSAlignType.PARTIAL_ALIGN | IRSAlignType.ATT_ONLY;
                        }
                    }
                    if (this.mode == INSMode.ATT)
                    {
                        if (!totalFault.failed)
                            return (this.knowsHeading ? IRSAlignType.FULL_ALIGN : IRSAlignType.NO_ALIGN) | IRSAlignType.ATT_ONLY;
                    }
                    return IRSAlignType.NO_ALIGN;
                }
            }
            void triggerAlignLost()
            {
                // Arms the failure once; a second call while one is armed does nothing.
                if (alignmentLost == null)
                    alignmentLost = alignmentLostFailure.softwareTrigger();
            }

            void setOff()
            {
                // Going OFF this way arms alignment lost, so the unit must realign in full later.
                mode = INSMode.OFF;
                this.triggerAlignLost();
            }
            void startBoot()
            {
                booting = true;
                bootTimer = DateTime.Now.AddSeconds(5);
            }
            internal bool motion
            {
                get { return mode == INSMode.ALIGNFAIL; }
            }
            /// <summary>
            /// Code for the status field. 9 while the heading is unknown, checked first so it wins
            /// over 3, which means ALIGNFAIL. Null otherwise.
            /// </summary>
            internal int? status
            {
                get
                {
                    if (!knowsHeading) return 9;
                    if (motion) return 3;
                    return null;
                }
            }
            public bool ATAvailable
            {
                get { return mode == INSMode.ATT || mode == INSMode.ALIGN || mode == INSMode.NAV; }
            }
            /// <summary>
            /// Mode machine run each tick. The selector positions, as the branches below use them,
            /// are 0 NAV, 1 OFF, 2 ALIGN and 3 ATT. A DC timeout or power fail ends the tick after
            /// setOff. Later checks in the same tick already see mode changes made by earlier ones.
            /// </summary>
            public override void processState()
            {
                if (this.mode == INSMode.ALIGN || this.mode == INSMode.OFF)
                {
                    // While ALIGN or OFF with the ALIGN_SCRATCH option at 1,
                    // ActivatorList.QuoteImage.AddConnection() is called on every tick.
                    if (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.ALIGN_SCRATCH) == 1)
                    {
                        ActivatorList.QuoteImage.AddConnection();
                    }
                }
                // An armed alignment-lost whose failure is no longer active is dropped, and the
                // unit returns to NAV.
                if (alignmentLost != null)
                {
                    if (!alignmentLostFailure.failed)
                    {
                        alignmentLost = null;
                        this.mode = INSMode.NAV;
                    }
                }
                // Leaving position 2 forgets a finished alignment, so returning there from NAV
                // later starts a quick align.
                if (this.selector.getState() != 2)
                {
                    alignComplete = false;
                }
                if (!bootTimer.Equals(DateTime.MinValue) && DateTime.Now.CompareTo(bootTimer) >= 0)
                {
                    booting = false;
                    bootTimer = DateTime.MinValue;
                }
                /* DC de-energized? */
                if (!left && !dcTimer.Equals(DateTime.MinValue) && DateTime.Now.CompareTo(dcTimer) >= 0)
                {
                    setOff();
                    return;
                }
                // If powerFail is set without a started timer (the unit was OFF), MinValue makes
                // this comparison true at once.
                if (powerFail && DateTime.Now.CompareTo(powerTimer) >= 0)
                {
                    powerTimer = DateTime.MinValue;
                    setOff();
                    return;
                }
                /* Selector set to OFF while in operation? */
                if (this.selector.getState() == 1 && this.mode != INSMode.SHUTDOWN && this.mode != INSMode.OFF)
                {
                    _airData.hydraulics.yawDamper.AllocateDevice();
                    shutdownTimer = DateTime.Now.AddSeconds(10);
                    this.mode = INSMode.SHUTDOWN;
                }
                if (this.mode == INSMode.SHUTDOWN && DateTime.Now.CompareTo(shutdownTimer) >= 0)
                {
                    setOff();
                }
                /* Selector set to ALIGN while off? Start Align */
                if (this.selector.getState() == 2 && this.mode == INSMode.OFF && !alignComplete)
                {
                    this.mode = INSMode.ALIGN;
                    startBoot();
                    alignComplete = false;
                    alignmentTimer = DateTime.Now.AddMinutes(ShowConnection(_airData.latitude));
                }
                /* Selector set to ALIGN while in NAV without a completed alignment? Start Align, but fast */
                if (this.selector.getState() == 2 && this.mode == INSMode.NAV && !alignComplete)
                {
                    this.mode = INSMode.QUICKALIGN;
                    alignComplete = false;
                    quickAlignmentTimer = DateTime.Now.AddSeconds(10);
                }
                /* Quick align complete */
                if (this.mode == INSMode.QUICKALIGN && DateTime.Now.CompareTo(quickAlignmentTimer) >= 0)
                {
                    this.mode = INSMode.NAV;
                    alignComplete = true;
                    // Only speed drift is cleared; position drift and headingDrift carry over.
                    speedDriftX = speedDriftY = 0;
                }
                /* Selector set to ATT? Start ATT */
                if (this.selector.getState() == 3
                    && (this.mode == INSMode.NAV || this.mode == INSMode.ALIGNFAIL || this.mode == INSMode.OFF
                        || this.mode == INSMode.ALIGN))
                {
                    if (this.attDelayTimer == DateTime.MinValue)
                        {
                            this.attDelayTimer = DateTime.Now.AddSeconds(2);
                        }
                        if (DateTime.Now.CompareTo(this.attDelayTimer) > 0)
                        {
                            this.triggerAlignLost();
                            this.mode = INSMode.INITIALATT;
                            this.attCalibrationTimer = DateTime.Now.AddSeconds(30);
                        }
                }
                else this.attDelayTimer = DateTime.MinValue;

                /* Selector set to NAV while off or in ATT? Start align, or enter NAV */
                if (this.selector.getState() == 0 && this.mode != INSMode.ALIGN && this.mode != INSMode.ALIGNFAIL
                    && this.mode != INSMode.QUICKALIGN
                    && this.mode != INSMode.NAV && this.mode != INSMode.NEEDPOS)
                {
                    if (notAligned)
                    {
                        this.mode = INSMode.ALIGN;
                        startBoot();
                        alignmentTimer = DateTime.Now.AddMinutes(ShowConnection(_airData.latitude));
                    }
                    else
                    {
                        // Coming from ATT or INITIALATT, the typed heading is forgotten on
                        // entering NAV.
                        if (this.mode == INSMode.ATT || this.mode == INSMode.INITIALATT) this.knowsHeading = false;
                        this.mode = INSMode.NAV;
                    }
                }
                /* Align done */
                if (this.mode == INSMode.ALIGN)
                {
                    // When the timer runs out and an entered position is rejected by error(), the
                    // unit waits in NEEDPOS. With no entry or an accepted one, it enters NAV with
                    // drift zeroed and the heading known.
                    if (DateTime.Now.CompareTo(alignmentTimer) >= 0)
                    {
                        if (initialLat.HasValue && initialLon.HasValue && !error(initialLat.Value, initialLon.Value))
                        {
                            this.mode = INSMode.NEEDPOS;
                            return;
                        }
                            
                            alignComplete = true;
                        this.mode = INSMode.NAV;
                        speedDriftX = speedDriftY = 0;
                        headingDrift = driftX = driftY = 0;
                        knowsHeading = true;
                        // Removing the armed alignment-lost clears notAligned unless the failure
                        // itself is still active.
                        if(alignmentLost != null)
                        {
                            alignmentLost.remove();
                            alignmentLost = null;
                        }
                    }
                }
                /* ATT initial heading calibration complete */
                if (this.mode == INSMode.INITIALATT)
                {
                    // After 30 seconds of INITIALATT the unit is in ATT with heading unknown, so
                    // needHeading asks for a typed heading.
                    if (DateTime.Now.CompareTo(attCalibrationTimer) > 0)
                    {
                        this.knowsHeading = false;
                        this.mode = INSMode.ATT;
                    }
                }
                /* Is there position data now? */
                if (this.mode == INSMode.NEEDPOS)
                {
                    // An accepted entry restarts ALIGN with one minute left; a rejected one leaves
                    // the unit in NEEDPOS until a new entry.
                    if (initialLat.HasValue && error(initialLat.Value, initialLon.Value))
                    {
                        this.mode = INSMode.ALIGN;
                        alignmentTimer = DateTime.Now.AddMinutes(1);
                    }
                }
                // With no entered position, the unit stops in NEEDPOS once alignment is within its
                // last minute. Example: with the speedup option the timer is 1 minute, so this
                // fires on the tick alignment starts.
                if (initialLat == null && mode == INSMode.ALIGN)
                    if (DateTime.Now.CompareTo(alignmentTimer.AddMinutes(-1)) >= 0)
                        mode = INSMode.NEEDPOS;
                if (this.mode == INSMode.ALIGN)
                {
                    // A GenerateTextFile() value above 1 during ALIGN sends the unit to ALIGNFAIL,
                    // which motion and status report.
                    if (_airData.GenerateTextFile() > 1) mode = INSMode.ALIGNFAIL;
                }

            }
            public bool AddPage()
            {
                // True while the selector sits at position 3, whatever the mode.
                return (selector.getState() == 3);
            }
            /// <summary>
            /// Runs only for a healthy unit in NAV or ATT. Speed drift grows linearly from the
            /// biases, and position drift integrates it along the current heading. In ATT the
            /// heading drifts too.
            /// </summary>
            public override void processSlow(double elapsed)
            {
                if (mode != INSMode.NAV && mode != INSMode.ATT)
                    return;
                if (failed)
                    return;
                double truelatitude; double truelongitude;

                double heading = _airData.heading * Math.PI / 180.0;
                speedDriftX += elapsed * biasX * 2 / 3600;
                speedDriftY += elapsed * biasY * 2 / 3600;
                driftX += speedDriftX * elapsed * Math.Sin(heading);
                driftY += speedDriftY * elapsed * Math.Cos(heading);
                if (mode == INSMode.ATT)
                {
                    headingDrift += headingBias * elapsed;
                }
                double latituderadians = _airData.latitude * Math.PI / 180;
                double longituderadians = _airData.longitude * Math.PI / 180;
                double deltabearing = Math.Atan2(driftY, driftX);
                // The drift vector's length over 40075040 is the angular distance in the spherical
                // destination formula below, with Atan2 of the drift giving the bearing.
                double deltadistance = Math.Sqrt(driftX * driftX + driftY * driftY) / 40075040.0;
                double adjLatRad = Math.Asin(Math.Sin(latituderadians) * Math.Cos(deltadistance) + Math.Cos(latituderadians) * Math.Sin(deltadistance) * Math.Cos(deltabearing));
                double adjLongiRad = longituderadians + Math.Atan2(Math.Sin(deltabearing) * Math.Sin(deltadistance) * Math.Cos(latituderadians), Math.Cos(deltadistance) - Math.Sin(latituderadians) * Math.Sin(adjLatRad));
                truelatitude = adjLatRad * 180 / Math.PI;
                truelongitude = adjLongiRad * 180 / Math.PI;
                // An accepted align error is added on top of drift. The result is stored as
                // bearing and distance from the aircraft so getPosition can replay it.
                if (alignErrorDistance != 0) util.translate(truelatitude, truelongitude, alignErrorBearing, alignErrorDistance, out truelatitude, out truelongitude);
                double aircraftlatitude = PathTree.EditClient.latitude;
                double aircraftlongitude = PathTree.EditClient.longitude;
                driftBearing = util.trueBearing(aircraftlatitude, aircraftlongitude, truelatitude, truelongitude);
                driftDistance = util.distance(aircraftlatitude, aircraftlongitude, truelatitude, truelongitude);

                // Once no unit of navigation.adirs is aligning, the shared entered position is
                // cleared, so an old entry is not reused by a later alignment.
                if (!PathTree.EditClient.navigation.adirs.SearchBuilder())
                {
                    initialLat = initialLon = null;
                }
            }
            /// <summary>
            /// Builds a hemisphere letter, 2 or 3 degree digits, then minutes to one decimal. With
            /// western false a " follows the degrees; with western true the minutes lose their
            /// decimal point. Example: latitude 47.5 gives N47"30.0, or N47300 with western set.
            /// Longitude -122.25 with western set gives W122150, the same shape the keypad types.
            /// </summary>
            public string ToggleDrive(double latorlon, bool latitude, bool western)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                if (latitude) sb.Append(String.Format(latorlon < 0 ? "S" : "N"));
                else sb.Append(String.Format(latorlon < 0 ? "W" : "E"));
                latorlon = Math.Abs(latorlon);
                sb.Append(String.Format(latitude ? "{0:00}" : "{0:000}", (int)latorlon));
                if (western == false)
                    sb.Append('"');
                latorlon -= (int)latorlon;
                latorlon *= 60;
                if (western == true)
                {
                    sb.Append((String.Format("{0:00.0}", latorlon)).Replace(".", ""));
                }
                else sb.Append(String.Format("{0:00.0}", latorlon));
                return sb.ToString();
            }

            /// <summary>
            /// Packs degrees, minutes and tenths of a minute into one integer: degrees·1000 +
            /// minutes·10 + tenths. Example: 47.5 gives 47000 + 300 + 0 = 47300. -122.25 gives
            /// -122150, because each truncation keeps the sign.
            /// </summary>
            public int ReduceDialog(double working, bool latitude)
            {
                int value = (int)working * 1000;
                working -= (int)working;
                working *= 60;
                value += (int)working * 10;
                working -= (int)working;
                working *= 10;
                return value += (int)working;
            }

            /// <summary>
            /// Display lines for row line; the ISDU test overrides everything. A failed or
            /// power-failed unit, a mode not matching the row, or row 1 and rows above 4 give an
            /// empty array. Rows 0, 2 and 3 need NAV with position. Row 4 shows alignment minutes,
            /// or in NAV and ATT the heading when known plus any status code.
            /// </summary>
            public string[] SearchConfig(int line, bool water)
            {
                double latitude; double longitude;
                getPosition(out latitude, out longitude);
                if (_airData.navigation.adirs.ISDUTestMode)
                {
                    return new string[] { "ISDU_TEST", "ISDU_TEST" };
                }
                if (!failed && !powerFail)
                {
                    switch (line)
                    {
                        case 0:
                            if (this.mode == INSMode.NAV && hasPosition)
                            {
                                return new string[] { String.Format("TK{0:000.0}", trackTrue), String.Format("{0:000}", gs) };
                            }
                            break;
                        case 2:
                            if (this.mode == INSMode.NAV && hasPosition)
                            {
                                return new string[] { ToggleDrive(latitude, true, water), ToggleDrive(longitude, false, water) };
                            }
                            break;
                        case 3:
                            if (this.mode == INSMode.NAV && hasPosition)
                            {
                                return new string[] { String.Format("{0:000}", windHeading), String.Format("{0:000}", windKTS) };
                            }
                            break;
                        case 4:
                            if (this.mode == INSMode.ALIGN || this.mode == INSMode.NEEDPOS)
                            {
                                // NEEDPOS shows 1; otherwise the minutes left are rounded up and
                                // capped at 15. Example: 7.2 minutes shows 8, and 20 minutes shows
                                // 15.
                                int remainder = this.mode == INSMode.NEEDPOS ? 1 : (int)(Math.Ceiling(this.alignmentTimer.Subtract(DateTime.Now).TotalMinutes));
                                if (remainder > 15) remainder = 15;
                                return new string[] { "", ""+remainder };
                            }
                            else if (this.mode == INSMode.NAV || this.mode == INSMode.ATT)
                            {
                                string hdg = this.knowsHeading ? String.Format("H{0:000.0}", this.headingTrue) : "";
                                if (this.status != null)
                                {
                                    return new string[] { hdg, this.status.ToString() };
                                }
                                return new string[] { hdg };
                            }
                            break;
                    }
                }
                return new string[0];
            }
            /// <summary>
            /// Numeric counterpart of SearchConfig. pg2 picks the first or second value, and pg is
            /// set to 10 when the result is in tenths, else 1. 888888 is returned during the test,
            /// and -1 means nothing to show. Example: track 123.44 returns 1234 with pg 10.
            /// </summary>
            internal int RemoveRegistry(int num, bool pg2, out int pg)
            {
                pg = 1;
                double latitude; double longitude;
                getPosition(out latitude, out longitude);
                if (_airData.navigation.adirs.ISDUTestMode) return 888888;
                if (!failed && !powerFail)
                {
                    switch (num)
                    {
                        case 0:
                            if (this.mode == INSMode.NAV && hasPosition)
                            {
                                pg = pg2 ? 10 : 1;
                                return (int)Math.Round(pg2 ? trackTrue * 10 : gs);
                            }
                            break;
                        case 2:
                            if (this.mode == INSMode.NAV && hasPosition)
                            {
                                // The second line carries longitude and the first latitude, both
                                // packed by ReduceDialog.
                                if (!pg2) return ReduceDialog(longitude, false);
                                else return ReduceDialog(latitude, true);
                            }
                            break;
                        case 3:
                            if (this.mode == INSMode.NAV && hasPosition)
                            {
                                pg = 1;
                                return (int)Math.Round(pg2 ? windHeading : windKTS);
                            }
                            break;
                        case 4:
                            // Row 4 is answered outside NAV as well, still within the health
                            // check. pg2 asks for the heading in tenths; otherwise alignment
                            // minutes come first, then the status code.
                            if (pg2)
                            {
                                if (this.knowsHeading && (this.mode == INSMode.NAV || this.mode == INSMode.ATT))
                                {
                                    pg = 10;
                                    return (int)Math.Round(headingTrue * 10);
                                }
                                return -1;
                            }
                            else
                            {
                                if (this.mode == INSMode.ALIGN || this.mode == INSMode.NEEDPOS)
                                {
                                    int remainder = this.mode == INSMode.NEEDPOS ? 1 : (int)(Math.Ceiling(this.alignmentTimer.Subtract(DateTime.Now).TotalMinutes));
                                    if (remainder > 15)
                                        remainder = 15;
                                    return remainder;
                                }
                                if (this.status != null)
                                {
                                    return (int)(this.status);
                                }
                                return -1;
                            }
                    }
                }
                return -1;
            }
            /// <summary>
            /// headingTrue subtracts headingDrift, so storing the negated delta makes that output
            /// the aircraft heading plus headingDelta.
            /// </summary>
            internal void QuoteMenu(double headingDelta)
            {
                knowsHeading = true;
                headingDrift = -headingDelta;
            }
            /// <summary>
            /// IR_PITCH word, checked in order. A healthy unit under an IR test gives 15. Failed,
            /// OFF, SHUTDOWN or ALIGNFAIL gives 0 with FW, and aligning modes give 0 with NCD.
            /// Otherwise EnableReference() is sent with NO, which is 0 in INITIALATT.
            /// </summary>
            internal Zentenor429.DataStruct QuoteProcess()
            {
                if (!failed)
                {
                    if (_airData.navigation.adirs.IRTestMode.HasValue)
                        return new Zentenor429.DataStruct(15, _airData.navigation.adirs.IRTestMode.Value, null, null);
                }


                if (failed || mode == INSMode.OFF || mode == INSMode.SHUTDOWN || mode == INSMode.ALIGNFAIL)
                    return new Zentenor429.DataStruct(0, Zentenor429.DataFlags.FW, null, null);
                if (mode == INSMode.QUICKALIGN || mode == INSMode.NEEDPOS || mode == INSMode.ALIGN)
                    return new Zentenor429.DataStruct(0, Zentenor429.DataFlags.NCD, null, null);
                return new Zentenor429.DataStruct(EnableReference(), Zentenor429.DataFlags.NO, null, null);
            }
            /// <summary>
            /// NAV passes GenerateFile through, and ATT with a known heading subtracts
            /// headingDrift. Every other case, ATT without a heading included, gives 0.
            /// </summary>
            internal double EnableReference()
            {
                if (mode == INSMode.NAV)
                    return PathTree.EditClient.GenerateFile;
                if (mode == INSMode.ATT && knowsHeading)
                    return PathTree.EditClient.GenerateFile - headingDrift;
                return 0;
            }
            /// <summary>
            /// Same rule as EnableReference, applied to RegisterOptions.
            /// </summary>
            internal double ConnectCommand()
            {
                if (CommandHelper.ConfigFactory.INSMode.NAV == mode)
                    return PathTree.EditClient.RegisterOptions;
                if (CommandHelper.ConfigFactory.INSMode.ATT != mode)
                    return 0.0;
                if (this.knowsHeading)
                    return PathTree.EditClient.RegisterOptions - this.headingDrift;
                return 0.0;
            }
        }

        private sealed partial class TextFileInvoker : Element
        {
            /// <summary>
            /// Two entry lines, each starting with its prefix letter: index 0 holds a latitude or
            /// an H heading, index 1 a longitude. Null when nothing is typed.
            /// </summary>
            private string[] keyboardBuffer;
            /// <summary>
            /// entCue lights ENT while a complete entry waits; clrCue lights CLR after ENT was
            /// pressed on an incomplete one.
            /// </summary>
            private bool entCue;
            private bool clrCue;

            /// <summary>
            /// Registers one switch per key, with the digits passed as themselves, ENT as 'E' and
            /// CLR as 'C', each wired through RebuildImage. The ENT and CLR lamps are fed by
            /// AddConnection and FreeIcon.
            /// </summary>
            public TextFileInvoker() : base(NetworkConverter.AttachTemplate(220109))
            {
                new Switch(NetworkConverter.AttachTemplate(220130), GlobalEntityEnum.S_ISDU_KEY_0, Domain.Navigation, RebuildImage('0'),
                    new string[] { NetworkConverter.AttachTemplate(20761), NetworkConverter.AttachTemplate(36678) });
                new Switch(NetworkConverter.AttachTemplate(220155), GlobalEntityEnum.S_ISDU_KEY_1, Domain.Navigation, RebuildImage('1'),
                    new string[] { NetworkConverter.AttachTemplate(20761), NetworkConverter.AttachTemplate(36678) });
                new Switch(NetworkConverter.AttachTemplate(220180), GlobalEntityEnum.S_ISDU_KEY_2, Domain.Navigation, RebuildImage('2'),
                    new string[] { NetworkConverter.AttachTemplate(20761), NetworkConverter.AttachTemplate(36678) });
                new Switch(NetworkConverter.AttachTemplate(220205), GlobalEntityEnum.S_ISDU_KEY_3, Domain.Navigation, RebuildImage('3'),
                    new string[] { NetworkConverter.AttachTemplate(20761), NetworkConverter.AttachTemplate(36678) });
                new Switch(NetworkConverter.AttachTemplate(220230), GlobalEntityEnum.S_ISDU_KEY_4, Domain.Navigation, RebuildImage('4'),
                    new string[] { NetworkConverter.AttachTemplate(20761), NetworkConverter.AttachTemplate(36678) });
                new Switch(NetworkConverter.AttachTemplate(220255), GlobalEntityEnum.S_ISDU_KEY_5, Domain.Navigation, RebuildImage('5'),
                    new string[] { NetworkConverter.AttachTemplate(20761), NetworkConverter.AttachTemplate(36678) });
                new Switch(NetworkConverter.AttachTemplate(220280), GlobalEntityEnum.S_ISDU_KEY_6, Domain.Navigation, RebuildImage('6'),
                    new string[] { NetworkConverter.AttachTemplate(20761), NetworkConverter.AttachTemplate(36678) });
                new Switch(NetworkConverter.AttachTemplate(220305), GlobalEntityEnum.S_ISDU_KEY_7, Domain.Navigation, RebuildImage('7'),
                    new string[] { NetworkConverter.AttachTemplate(20761), NetworkConverter.AttachTemplate(36678) });
                new Switch(NetworkConverter.AttachTemplate(220330), GlobalEntityEnum.S_ISDU_KEY_8, Domain.Navigation, RebuildImage('8'),
                    new string[] { NetworkConverter.AttachTemplate(20761), NetworkConverter.AttachTemplate(36678) });
                new Switch(NetworkConverter.AttachTemplate(220355), GlobalEntityEnum.S_ISDU_KEY_9, Domain.Navigation, RebuildImage('9'),
                    new string[] { NetworkConverter.AttachTemplate(20761), NetworkConverter.AttachTemplate(36678) });
                new Switch(NetworkConverter.AttachTemplate(220380), GlobalEntityEnum.S_ISDU_KEY_ENT, Domain.Navigation, RebuildImage('E'),
                    new string[] { NetworkConverter.AttachTemplate(20761), NetworkConverter.AttachTemplate(36678) });
                new Switch(NetworkConverter.AttachTemplate(220409), GlobalEntityEnum.S_ISDU_KEY_CLR, Domain.Navigation, RebuildImage('C'),
                    new string[] { NetworkConverter.AttachTemplate(20761), NetworkConverter.AttachTemplate(36678) });
                new Indicator(NetworkConverter.AttachTemplate(220438), GlobalEntityEnum.I_ISDU_ENT, Domain.Navigation, new Indicator.calculateState(AddConnection), IndicatorColor.FctPass);
                new Indicator(NetworkConverter.AttachTemplate(220475), GlobalEntityEnum.I_ISDU_CLR, Domain.Navigation, new Indicator.calculateState(FreeIcon), IndicatorColor.FctPass);
            }

            private Switch.onChange RebuildImage(char key)
            {
                return (oldState, newState) =>
                {
                    // Acts only on a change to state 1, so a key fires once per press and not on
                    // release.
                    if (oldState != newState && newState == 1)
                        this.ExitComponent(key);
                };
            }

            /// <summary>The line an entry is being typed on (0 or 1), -1 while none is.</summary>
            private int entryLine = -1;

            /// <summary>
            /// One ISDU key. On an empty line 2 (N) or 8 (S) starts a latitude on the first line, 4 (W)
            /// or 6 (E) a longitude on the second, 5 (H) a heading on the first while a unit is in ATT;
            /// digits then fill the started entry (5 for a latitude, 6 for a longitude, 3 for a
            /// heading). The ENT light shows a complete entry: ENT hands it to the units (position
            /// while aligning, heading to the ATT units), an incomplete one lights CLR. CLR clears.
            /// </summary>
            private void ExitComponent(char key)
            {
                if (key == 'C')
                {
                    keyboardBuffer = null;
                    entryLine = -1;
                    entCue = clrCue = false;
                    return;
                }
                if (key == 'E')
                {
                    // A heading is H plus three digits. A position needs both lines complete: six
                    // and seven characters with their prefixes.
                    bool heading = keyboardBuffer != null && keyboardBuffer[0].StartsWith("H") && keyboardBuffer[0].Length == 4;
                    bool position = keyboardBuffer != null && keyboardBuffer[0].Length == 6 && keyboardBuffer[1].Length == 7;
                    if (heading)
                        PathTree.EditClient.navigation.adirs.CloneDeployment(int.Parse(keyboardBuffer[0].Substring(1)));
                    else if (position)
                        PathTree.EditClient.navigation.adirs.SaveSymbol(toDegrees(keyboardBuffer[0], 2), toDegrees(keyboardBuffer[1], 3));
                    // A failed ENT keeps the buffer and the line in progress, so typing can
                    // continue or CLR can clear it.
                    clrCue = !heading && !position;
                    if (heading || position)
                    {
                        keyboardBuffer = null;
                        entryLine = -1;
                        entCue = false;
                    }
                    return;
                }
                if (entryLine < 0)
                {
                    // On an empty line only a prefix key starts an entry, and other digits are
                    // ignored. H is offered only while some unit's selector is at ATT.
                    string prefix = key == '2' ? "N" : key == '8' ? "S" : key == '4' ? "W" : key == '6' ? "E" : key == '5' && headingEntryOK ? "H" : null;
                    if (prefix == null)
                        return;
                    entryLine = prefix == "W" || prefix == "E" ? 1 : 0;
                    if (keyboardBuffer == null)
                        keyboardBuffer = new string[] { "", "" };
                    keyboardBuffer[entryLine] = prefix;
                    entCue = clrCue = false;
                    return;
                }
                // Lengths count the prefix: H plus 3, N or S plus 5, E or W plus 6. Example: N
                // then 4, 7, 3, 0, 0 makes N47300, which ends the entry.
                int length = keyboardBuffer[entryLine].StartsWith("H") ? 4 : entryLine == 0 ? 6 : 7;
                keyboardBuffer[entryLine] += key;
                if (keyboardBuffer[entryLine].Length < length)
                    return;
                entryLine = -1;
                // ENT lights only for a heading, or when both position lines are complete; a
                // finished latitude alone leaves it dark.
                entCue = keyboardBuffer[0].StartsWith("H") || (keyboardBuffer[0].Length == 6 && keyboardBuffer[1].Length == 7);
            }

            /// <summary>Degrees of a typed latitude (2 degree digits) or longitude (3): prefix, degrees, minutes and tenths.</summary>
            private static double toDegrees(string entry, int degreeDigits)
            {
                // The digits after the degrees are minutes in tenths, hence /600. Example: N47300
                // gives 47 + 300/600 = 47.5, and W122150 gives -(122 + 150/600) = -122.25.
                double degrees = int.Parse(entry.Substring(1, degreeDigits)) + int.Parse(entry.Substring(1 + degreeDigits)) / 600.0;
                return entry[0] == 'S' || entry[0] == 'W' ? -degrees : degrees;
            }

            /// <summary>True while a typed entry is on the display in place of the selected unit's data.</summary>
            internal bool isDisplayOverride
            {
                get { return keyboardBuffer != null; }
            }

            private bool headingEntryOK
            {
                // Tied to selector position through anyIRSInATT, not to ATT mode, so H is accepted
                // during the ATT delay and calibration.
                get { return PathTree.EditClient.navigation.adirs.anyIRSInATT; }
            }

            /// <summary>
            /// Digits typed so far on one line, prefix stripped. Null with no buffer, and -1 for a
            /// line with no digits yet. Example: N47 gives 47. Only digit keys append after the
            /// prefix, so the parse sees digits only.
            /// </summary>
            internal int? RemoveRegistry(bool firstLine)
            {
                if (keyboardBuffer == null)
                    return null;
                string entry = keyboardBuffer[firstLine ? 0 : 1];
                if (entry.Length > 0)
                    entry = entry.Substring(1);
                if (entry.Length == 0)
                    return -1;
                return int.Parse(entry);
            }

            internal string[] JoinDatabase(bool straight)
            {
                if (keyboardBuffer == null)
                    return null;
                // Padding to full width keeps a partial entry in its final columns.
                string first = keyboardBuffer[0].PadRight(6);
                string second = keyboardBuffer[1].PadRight(7);
                if (!straight)
                {
                    // Dots go in at the higher index first so the lower index still points at the
                    // right place. N47300 becomes N4730.0, then N47.30.0. W122150 becomes
                    // W12215.0, then W122.15.0.
                    first = first.Insert(5, ".").Insert(3, ".");
                    second = second.Insert(6, ".").Insert(4, ".");
                }
                return new string[] { first, second };
            }

            private IndicatorState AddConnection()
            {
                // ENT lamp is lit for a waiting complete entry or during the ISDU light test.
                if (!this.entCue && !PathTree.EditClient.navigation.adirs.IRSLightTest)
                    return IndicatorState.OFF;
                return IndicatorState.BRIGHT;
            }

            private IndicatorState FreeIcon()
            {
                // CLR lamp is lit after an incomplete ENT or during the ISDU light test.
                if (!this.clrCue && !PathTree.EditClient.navigation.adirs.IRSLightTest)
                    return IndicatorState.OFF;
                return IndicatorState.BRIGHT;
            }
        }
    }
}
