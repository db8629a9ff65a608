/*
 * Builds three QueueConverter subclasses and an ActionList element, each of which registers its
 * own switches, indicators or outputs in its constructor and supplies callbacks that the base
 * types poll for light state or values. GroupQueue and PathManager convert between integer
 * frequencies and text (tenths and thousandths), and GroupQueue also picks the nearest database
 * navaid matching its active frequency. ViewCollection assembles a four-digit code from keypad
 * presses, commits it to itself and to the CCDLID entry, and recomputes its failed and standby
 * flags on each processSlow call from its power source, its Failure and ActionList switches.
 * ActionList reads the selected ViewCollection's hasFailed and standBy, and its switch handlers
 * start and stop a TCAS test that plays an audio cue when the test ends.
 */
using BeldaLor;
using CyvoTor;
using ObdeTro;
using System.Linq;

namespace ZenreVio
{
    sealed class GroupQueue : QueueConverter
    {
        Switch modeSwitch;

        Switch toneSwitch;

        public enum ADFModeEnum
        {
            Off,
            Antenna,
            ADF
        }

        internal GroupQueue(PathTree pathTree, RadioIDEnum radioId) : base(pathTree, radioId)
        {
            // RecieverID2 is wired to the ADF1 entities and any other id to ADF2. The mode
            // switch's three labels line up with ADFModeEnum, so a state of 0, 1 or 2 casts
            // straight to Off, Antenna or ADF.
            modeSwitch = new Switch(radioId + "Mode", radioId == RadioIDEnum.RecieverID2 ? GlobalEntityEnum.ADF1Mode : GlobalEntityEnum.ADF2Mode, Domain.Navigation, 2, new[] { "Off", "Ant", "ADF" });
            toneSwitch = new Switch("ADF" + (radioId == RadioIDEnum.RecieverID2 ? "1" : "2") + "Tone", radioId == RadioIDEnum.RecieverID2 ? GlobalEntityEnum.ADF1ToneSel : GlobalEntityEnum.ADF2ToneSel, Domain.Navigation, new[] { "Off", "On" });
            new Indicator("ADF" + (radioId == RadioIDEnum.RecieverID2 ? "1" : "2") + "BFOLEDGroup", radioId == RadioIDEnum.RecieverID2 ? GlobalEntityEnum.ADF1BFOID : GlobalEntityEnum.ADF2BFOID, Domain.Navigation, AntennaLightState);
            new Indicator("ADF" + (radioId == RadioIDEnum.RecieverID2 ? "1" : "2") + "ANTLEDGroup", radioId == RadioIDEnum.RecieverID2 ? GlobalEntityEnum.ADF1ANTID : GlobalEntityEnum.ADF2ANTID, Domain.Navigation, AdfLightState);
            new NumericalOutput(radioId + "ModeOutput", radioId == RadioIDEnum.RecieverID2 ? GlobalEntityEnum.ADF1ID : GlobalEntityEnum.ADF2ID, Domain.Navigation, ModeValue, 0);
        }

        /// <summary>
        /// Casts the raw switch state, so the value is only meaningful while the switch reports 0
        /// to 2.
        /// </summary>
        public ADFModeEnum mode => (ADFModeEnum)modeSwitch.getState();

        public bool tone => toneSwitch.getState() == 1;

        public override bool hasPower
        {
            get
            {
                if (id == RadioIDEnum.RecieverID2)
                {
                    return base.hasPower;
                }
                // RecieverID2 uses the inherited power check; any other receiver is powered when
                // transferBus[1] is active or when the configuration's uri flag is false.
                return PathTree.EditClient.electrical.transferBus[1].isActive() || !DiskSet.instance.configuration.uri;
            }
        }

        internal override string FreeNode(int value)
        {
            // Value is in tenths: 3455 gives "RAD NAV L 345.5"; the :d1 format keeps exactly one
            // fractional digit.
            return $"RAD NAV L {value / 10}.{value % 10:d1}";
        }

        /// <summary>
        /// Reverses FreeNode for one fractional digit: "345.5" gives 345 * 10 + 5 = 3455, and "345"
        /// gives 3450. int.Parse throws on a non-numeric part.
        /// </summary>
        internal override int EditRegistry(string text)
        {
            string[] array = text.Split('.');
            int num = int.Parse(array[0]) * 10;
            if (array.Length > 1)
            {
                num += int.Parse(array[1]);
            }
            return num;
        }

        internal override void GenerateAssistant(double latitude, double longitude)
        {
            // Keeps only navaids that IsTunedNavaid accepts, sorts them by distance from the given
            // position and stores the closest, or the default value when none match.
            _databaseCache = CyvoTor.DataBase.instance.getNavaids().Where(IsTunedNavaid).OrderBy(navaid => util.distance(latitude, longitude, navaid.lat, navaid.lon)).FirstOrDefault();
        }

        private IndicatorState AntennaLightState()
        {
            if (!hasPower || mode != ADFModeEnum.Antenna)
            {
                return IndicatorState.OFF;
            }
            return IndicatorState.BRIGHT;
        }

        private IndicatorState AdfLightState()
        {
            if (!hasPower || mode != ADFModeEnum.ADF)
            {
                return IndicatorState.OFF;
            }
            return IndicatorState.BRIGHT;
        }

        private double ModeValue(out int count)
        {
            // The output always reports a single value.
            count = 1;
            // Off, Antenna and ADF give 0, 1 and 2.
            return (int)mode;
        }

        private bool IsTunedNavaid(CyvoTor.Navaid navaid)
        {
            // Only navaid types 5 and 6 can match. The frequency is scaled by 100 before it is
            // compared with activeInt.
            if (navaid.type == 5 || navaid.type == 6)
            {
                return navaid.freq * 100f == activeInt;
            }
            return false;
        }
    }

    sealed class ViewCollection : QueueConverter
    {
        private int? editPhase;
        private Element powerSource;
        private Failure failure;
        private bool left;
        private bool _failed;

        [DebugItem]
        public bool hasFailed => _failed;

        [DebugItem]
        public bool standBy { get; set; }

        internal ViewCollection(PathTree pathTree, RadioIDEnum radioId) : base(pathTree, radioId)
        {
            // RecieverID6 is the left unit; every other id is treated as the right one and takes
            // transferBus[1] as its power source.
            left = radioId == RadioIDEnum.RecieverID6;
            powerSource = (left ? pathTree.electrical.ACStandbyBus : pathTree.electrical.transferBus[1]);
            failure = new Failure("Transponder" + (left ? "1" : "2") + "EAdp", null, new ATA(new short[] { 34, 45 }), "Transponder" + (left ? "1" : "2") + "EAdp", "electrical", left ? "1" : "2");
            // Starts in standby until processSlow evaluates the panel switches.
            standBy = true;
            new Indicator("XPDR" + (left ? "1" : "2") + "PWR", left ? GlobalEntityEnum.XPDR1PWR : GlobalEntityEnum.XPDR2PWR, Domain.Navigation, ActiveLightState);
            // Only the left unit creates the keypad buttons, so each keypad entity gets one
            // handler that feeds that unit.
            if (left)
            {
                AddKeyButton("0", GlobalEntityEnum.XPDRKey0, PressKey0);
                AddKeyButton("1", GlobalEntityEnum.XPDRKey1, PressKey1);
                AddKeyButton("2", GlobalEntityEnum.XPDRKey2, PressKey2);
                AddKeyButton("3", GlobalEntityEnum.XPDRKey3, PressKey3);
                AddKeyButton("4", GlobalEntityEnum.XPDRKey4, PressKey4);
                AddKeyButton("5", GlobalEntityEnum.XPDRKey5, PressKey5);
                AddKeyButton("6", GlobalEntityEnum.XPDRKey6, PressKey6);
                AddKeyButton("7", GlobalEntityEnum.XPDRKey7, PressKey7);
                AddKeyButton("Clr", GlobalEntityEnum.XPDRKeyClr, PressClear);
            }
        }

        private void EnterDigit(int digit)
        {
            if (!hasPower)
            {
                return;
            }
            // The first digit after a commit or a clear starts a new entry and zeroes the standby
            // code.
            if (!editPhase.HasValue)
            {
                editPhase = 1;
                standbyInt = 0;
            }
            standbyInt = 10 * standbyInt + digit;
            editPhase = editPhase + 1;
            // Phase runs 1 to 5 over four digits, so the fourth digit commits. Keys 1, 2, 0, 0
            // build 1, 12, 120, 1200, and 1200 then becomes the active code here and in the CCDLID
            // entry.
            if (editPhase == 5)
            {
                editPhase = null;
                activeInt = standbyInt;
                PathTree.EditClient.currentId[RadioIDEnum.CCDLID].activeInt = standbyInt;
            }
        }

        /// <summary>
        /// Drops any partial entry and puts the active code back into standby; it does nothing
        /// without power.
        /// </summary>
        private void ClearEntry()
        {
            if (hasPower)
            {
                editPhase = null;
                standbyInt = activeInt;
            }
        }

        private void AddKeyButton(string label, GlobalEntityEnum entity, System.Action onPress)
        {
            new Switch("EDPButton" + label, entity, Domain.Communication, (previous, current) =>
            {
                // Acts only on the change to 1, so releasing the button or receiving the same
                // state again does not enter a second digit.
                if (previous != current && current == 1)
                {
                    onPress();
                }
            }, new[] { "Out", "In" });
        }

        public override void processSlow(double elapsed)
        {
            // The base update runs before base.failed is read.
            base.processSlow(elapsed);
            ActionList actionList = PathTree.EditClient.atcPanel;
            // Any one of an inactive power source, a set Failure or the base failed flag fails the
            // unit.
            _failed = !powerSource.isActive() || failure?.failed == true || base.failed;
            if (_failed)
            {
                standBy = true;
            }
            else
            {
                // A working unit is in standby when the selector is at 1 for the left unit or 0
                // for the right one, when tcasMode is 0, or when tcasOperation is 1.
                standBy = actionList.xpdrSelector.getState() == (left ? 1 : 0) || actionList.tcasMode.getState() == 0 || actionList.tcasOperation.getState() == 1;
            }
        }

        public override bool hasPower
        {
            get
            {
                if (id == RadioIDEnum.RecieverID6)
                {
                    return base.hasPower;
                }
                // The right unit's hasPower checks transferBus[0], while processSlow checks its
                // powerSource, which is transferBus[1].
                return PathTree.EditClient.electrical.transferBus[0].isActive() || !DiskSet.instance.configuration.uri;
            }
        }

        internal override string FreeNode(int value)
        {
            return $"AFDS MCP K{value}";
        }

        internal override int EditRegistry(string text)
        {
            // The whole text must be an integer; int.Parse throws otherwise.
            return int.Parse(text);
        }

        private IndicatorState ActiveLightState()
        {
            // Both power and a cleared standby flag are needed to light the indicator.
            if (!hasPower || standBy)
            {
                return IndicatorState.OFF;
            }
            return IndicatorState.BRIGHT;
        }

        private void PressKey0()
        {
            EnterDigit(0);
        }

        private void PressKey1()
        {
            EnterDigit(1);
        }

        private void PressKey2()
        {
            EnterDigit(2);
        }

        private void PressKey3()
        {
            EnterDigit(3);
        }

        private void PressKey4()
        {
            EnterDigit(4);
        }

        private void PressKey5()
        {
            EnterDigit(5);
        }

        private void PressKey6()
        {
            EnterDigit(6);
        }

        private void PressKey7()
        {
            EnterDigit(7);
        }

        private void PressClear()
        {
            ClearEntry();
        }
    }

    sealed class PathManager : QueueConverter
    {
        public PathManager(PathTree pathTree, RadioIDEnum radioId) : base(pathTree, radioId)
        {
            new Indicator(radioId + "Lit", radioId == RadioIDEnum.RecieverID7 ? GlobalEntityEnum.COM1AMLight : GlobalEntityEnum.COM2AMLight, Domain.Communication, AMLightState);
        }

        internal override string FreeNode(int value)
        {
            // Value is in thousandths: 118250 gives num 118 and "FCC 118.250", with :d3 padding 5
            // to "005".
            int num = value / 1000;
            return $"FCC {num}.{value % 1000:d3}";
        }

        /// <summary>
        /// Round-trips FreeNode only when the fraction has three digits: "118.250" gives 118 * 1000
        /// + 250 = 118250, but "118.25" gives 118025.
        /// </summary>
        internal override int EditRegistry(string text)
        {
            string[] array = text.Split('.');
            int num = int.Parse(array[0]) * 1000;
            if (array.Length > 1)
            {
                num += int.Parse(array[1]);
            }
            return num;
        }

        private IndicatorState AMLightState()
        {
            if (!AMModulation)
            {
                return IndicatorState.OFF;
            }
            return IndicatorState.BRIGHT;
        }
    }

    sealed class ActionList : Element
    {
        public Switch tcasMode;

        public Switch verticalRange;

        public Switch horizontalRange;

        public Switch tcasOperation;

        public Switch tcasTestSw;

        public Switch xpdrSelector;

        private System.DateTime prevFeed;

        private Audio tcasTestOk;

        private Failure tcasFail;

        private Indicator xpdrFail;

        private bool _tcasTest;

        private bool testEnabled;

        private PathTree aircraft;

        private ViewCollection[] xpdr;

        private int xpdrSelected;

        public bool tcasFailed
        {
            get
            {
                // The selected transponder, transferBus[0] and tcasFail must all be healthy before
                // the altimeters are consulted.
                if (!xpdr[xpdrSelected].hasFailed && PathTree.EditClient.electrical.transferBus[0].isActive() && (tcasFail == null || !tcasFail.failed))
                {
                    // Counts as failed only when every radio altimeter has failed; an empty list
                    // also yields true, because All is true for an empty sequence.
                    return PathTree.EditClient.navigation.radioAltimeter.lrra.All(altimeter => altimeter.failed);
                }
                return true;
            }
        }

        private void UpdateTcasMode(int previous, int current)
        {
            // No change is made while the selected transponder is failed.
            if (xpdr[xpdrSelected].hasFailed)
            {
                return;
            }
            int state = tcasOperation.getState();
            // The flag is true when tcasOperation is 2, false when it is 1, and otherwise true
            // only when tcasMode is above 1. SortAssembly receives the inverse.
            bool flag = state == 2 || (state != 1 && tcasMode.getState() > 1);
            DriveManager.OpenTreeNode().SortAssembly(!flag);
            // tcasMode 5 starts a test if none is running, and any other mode stops a running
            // test. The synthetic previous and current pairs get past RunTcasTest's no-change
            // guard.
            if (tcasMode.getState() == 5)
            {
                if (!AddPane())
                {
                    RunTcasTest(0, 1);
                }
            }
            else if (AddPane())
            {
                RunTcasTest(1, 0);
            }
        }

        private void RunTcasTest(int previous, int current)
        {
            // Ignored unless testing is enabled, the selected transponder and TCAS are both
            // working and the state actually changed.
            if (!testEnabled || xpdr[xpdrSelected].hasFailed || (tcasFailed || previous == current || tcasFailed))
            {
                return;
            }
            _tcasTest = current != 0;
            // Ending a test plays the test-ok sound.
            if (current == 0 && !tcasFailed)
            {
                tcasTestOk.play(1);
            }
        }

        public bool AddPane()
        {
            return _tcasTest;
        }

        public bool AddDockingPane()
        {
            if (tcasFailed)
            {
                return false;
            }
            int state = tcasMode.getState();
            // TCAS modes 3 and 4 report true outright; any other mode reports true only while a
            // test is running.
            if (state != 3 && state != 4)
            {
                return AddPane();
            }
            return true;
        }

        private void OnTcasModeChanged(int previous, int current)
        {
            UpdateTcasMode(previous, current);
        }

        private void OnIdentChanged(int previous, int current)
        {
            // Acts only on the change to 1, and only when the selected transponder is neither
            // failed nor in standby.
            if (current == 1 && !xpdr[xpdrSelected].hasFailed && !xpdr[xpdrSelected].standBy)
            {
                DriveManager.OpenTreeNode().LoadProject();
            }
        }

        private void OnTcasOperationChanged(int previous, int current)
        {
            UpdateTcasMode(previous, current);
        }

        private void OnTestSwitchChanged(int previous, int current)
        {
            RunTcasTest(previous, current);
        }

        private void OnXpdrSelectorChanged(int previous, int current)
        {
            // The raw selector state is used as the index into xpdr, so every selector position
            // must be a valid index.
            xpdrSelected = current;
        }
    }
}
