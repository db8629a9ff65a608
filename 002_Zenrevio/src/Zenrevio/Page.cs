/*
 * Runs one engine's start sequence as a state machine in processState, driven by the starter
 * switch, the ignition selector, the air available from airsource and two failures. A ground start
 * begins with the switch in state 1, AllocateImage(engine) false and more than 30 of air
 * available. It ends when N2 reaches 46 or 56 (chosen by PathTree.firstLine), on a one-minute
 * timeout, or when air drops below 10. An in-flight igniter start needs switch state 3, airspeed
 * above 180 and working igniters. starterCutoff, set on normal completion, is public and times the
 * starter release read elsewhere; startLimitVisible gates the values InsertReference and EditMenu
 * return.
 */
using System;
using CyvoTor;

namespace ZenreVio
{
    internal sealed class Page : Element
    {
        public bool starterSwitchGround
        {
            get
            {
                return this.starterSwitch.getState() == 1;
            }
        }
        
       public bool crossBleedIndication
        {
            get
            {
                return 
                    !aircraft.AllocateImage(engine) &&
                    PackageDictionary.DetachProject(aircraft.airspeed, aircraft.OrderReference()) &&
                    !aircraft.onGround;
            }
        }

        /// <summary>
        /// Sets igniterStart so that the last branch of processState clears it once
        /// AllocateImage(engine) turns true.
        /// </summary>
        public void LoadPath()
        {
            this.aircraft.CheckDisk(this.engine, 1);
            this.igniterStart = true;
        }

        [DebugItemAttribute]
        public bool igniterStart { get; private set; }

        [DebugItemAttribute]
        public bool starting { get; private set; }

        [DebugItemAttribute]
        public bool igniters
        {
            get
            {
                int local_starterSwitch = starterSwitch.getState();
                int local_ignitionSelect = ignitionSelect.getState();
                // Starter switch state 2 feeds both supplies whatever the selector says. Otherwise
                // selector 0 allows both, 1 only the transfer bus and 2 only the standby bus.
                // Example: switch 1, selector 2, transfer bus live and standby bus dead gives no
                // igniters.
                bool continuousInputEnabled = (local_starterSwitch == 2);
                bool ACinput =
                    aircraft.electrical.transferBus[0].isActive() && local_starterSwitch != 0 &&
                    (local_ignitionSelect == 0 || local_ignitionSelect == 1 || continuousInputEnabled);
                bool BatInput =
                    aircraft.electrical.ACStandbyBus.isActive() && local_starterSwitch != 0 &&
                    ((local_ignitionSelect == 0 || local_ignitionSelect == 2) || continuousInputEnabled);
                return ACinput || BatInput;
            }
        }

        /// <summary>
        /// Abandons a start and schedules the fuel state to be restored three seconds later by
        /// processState.
        /// </summary>
        private void EnableResource()
        {
            this.aircraft.EnableVector(this.engine, false, true);
            this.aircraft.CheckDisk(this.engine, 2);
            DialogSite.keywordsCount.EditFunction(this.engine, false, new DialogSite.EngineFaultEnum?());
            resetFuelSwitch = DateTime.Now.AddSeconds(3);
        }

        public override void processState()
        {
            // DateTime.MinValue marks that no restore is pending.
            if(resetFuelSwitch.CompareTo(DateTime.MinValue) > 0)
            {
                var now = DateTime.Now;
                if(now.CompareTo(resetFuelSwitch) >= 0)
                {
                    resetFuelSwitch = DateTime.MinValue;
                    // The restore uses the cutoff switch's current position, not the value it had
                    // when the start was abandoned.
                    this.aircraft.EnableVector(this.engine, this.aircraft.fuel.cutOffSwitches[this.engine].getState() == 1, true);
                }
            }
            // N2 is rounded to 0.1 so jitter below that does not count as movement; n2NotChanging
            // needs more than 2 seconds without a change.
            double a = Math.Round(PathTree.EditClient.CloneAssistant()[this.engine], 1);
            if (a != this.prevN2)
            {
                this.prevN2 = a;
                this.n2Change = DateTime.Now;
            }
            double indicationLimit = DateTime.Now.Subtract(this.n2Change).TotalSeconds;
            bool n2NotChanging = indicationLimit > 2;
            this.prevStarting = this.starting;
            if (this.starting)
            {
                int num = (PathTree.firstLine ? 46 : 56);
                // Times out one minute after startTime, but only while DetachDatabase(engine) is
                // false.
                bool timeout = (this.startTime.AddMinutes(1).CompareTo(DateTime.Now) < 0 && !DialogSite.keywordsCount.DetachDatabase(this.engine));
                if (this.aircraft.onGround)
                {
                    this.startLimitVisible = true;
                }
                // Only ground starts (igniterStart false) are abandoned for low air; this branch
                // does not return, so the completion test below still runs in the same pass.
                if (!this.igniterStart && this.airsource.getAvailable() < 10.0)
                {
                    this.starting = false;
                    this.EnableResource();
                }
                // A set noCutoutFailure blocks both the N2 cutoff and the timeout, so the starter
                // stays engaged.
                if (!this.noCutoutFailure.failed && ((this.aircraft.AllocateImage(this.engine) && this.aircraft.CloneAssistant()[this.engine] >= (double)num) || timeout))
                {
                    this.starting = false;
                    this.starterCutoff = DateTime.Now.AddSeconds(5.0);
                    this.aircraft.CheckDisk(this.engine, 2);
                    // Moves the starter switch back to state 0 through SolutionList, which ends
                    // the ground start condition.
                    SolutionList.QuoteImage.updateState(StubDesigner.DisableDisk(this.starterSwitchId), 0, NetworkConverter.AttachTemplate(170237), false);
                }
            }
            else if (this.starterSwitch.getState() == 1 && !this.aircraft.AllocateImage(this.engine) && this.airsource.getAvailable() > 30.0 && !this.noStartValveFailure.failed)
            {
                this.aircraft.CheckDisk(this.engine, 1);
                this.startTime = DateTime.Now;
                this.starting = true;
                // The start is reported with a NoIgnition fault when the igniters are off at the
                // moment it begins.
                DialogSite.keywordsCount.EditFunction(this.engine, true, this.igniters ? null : new DialogSite.EngineFaultEnum?(DialogSite.EngineFaultEnum.NoIgnition));
            }
            else if (this.igniters && !this.igniterStart && !this.aircraft.AllocateImage(this.engine) && this.aircraft.airspeed > 180 && this.starterSwitch.getState() == 3 && DialogSite.keywordsCount != null && !DialogSite.keywordsCount.DetachDatabase(this.engine))
            {
                this.starting = false;
                this.igniterStart = true;
                this.startTime = DateTime.Now;
                this.aircraft.CheckDisk(this.engine, 1);
            }
            else if (this.igniterStart && this.aircraft.AllocateImage(this.engine))
            {
                this.starting = (igniterStart = false);
                this.aircraft.CheckDisk(this.engine, 2);
            }
            // The start limit display hides only after the start has ended and N2 has been steady
            // for over 2 seconds.
            if(startLimitVisible && !starting && n2NotChanging)
            {
                startLimitVisible = false;
            }
        }

        /// <summary>
        /// Returns NaN while hidden, otherwise the 725 constant; EditMenu does the same with 580.
        /// </summary>
        internal double InsertReference()
        {
            if (!this.startLimitVisible)
            {
                return double.NaN;
            }
            return startLimit;
        }

        internal bool ResolveVector()
        {
            return this.starterSwitch.getState() == 1;
        }

        internal double EditMenu()
        {
            if (!this.startLimitVisible)
            {
                return double.NaN;
            }
            return 580.0;
        }

        /// <summary>
        /// starterCutoff starts at MinValue, so before the first cutoff ConnectDrive depends on the
        /// switch alone and QuoteLine is false.
        /// </summary>
        private bool ConnectDrive()
        {
            return this.starterSwitch.getState() == 1 && DateTime.Now.CompareTo(this.starterCutoff) > 0;
        }

        /// <summary>
        /// True only during the five-second window after a normal cutoff while the switch still
        /// reads state 1.
        /// </summary>
        private bool QuoteLine()
        {
            return this.starterCutoff.CompareTo(DateTime.MinValue) > 0 && this.starterSwitch.getState() == 1 && DateTime.Now.CompareTo(this.starterCutoff) < 0;
        }

        public DateTime starterCutoff;
        private int engine;
        private Element airsource;
        private Switch starterSwitch;
        private PathTree aircraft;
        private bool prevStarting;
        private const int startLimit = 725;
        private bool startLimitVisible = false;
        private DateTime n2Change;
        private double prevN2;
        private Switch ignitionSelect;
        private DateTime startTime;
        private DateTime resetFuelSwitch;
        private ObdeTro.GlobalEntityEnum starterSwitchId;
        internal Failure noCutoutFailure;
        internal Failure noStartValveFailure;
    }
}
