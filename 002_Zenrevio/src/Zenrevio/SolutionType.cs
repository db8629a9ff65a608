/*
 * Two classes model cockpit equipment on top of the aircraft model. SolutionType builds a
 * multi-position Switch for one side and registers an IOGate for each of positions 1 to 3. Each
 * gate is true only while the switch is in its position and the first DC bus is active.
 * PackageLoader is an Element whose overridden processState works out power from its supply and
 * the battery switch, steps brightness, and runs a 10-second reset window and a 90-second
 * initialization countdown that pauses while the aircraft moves. Its handler methods take a
 * previous and a new switch state, and most of them act only when the state changes to 1.
 */
using System;
using BeldaLor;
using ObdeTro;
using CyvoTor;
using GalveVio;

namespace ZenreVio
{
    /// <summary>
    /// Keeps the relay and bus that every gate callback reads, and the delegate last built in the
    /// constructor loop.
    /// </summary>
    public sealed class SolutionType
	{
		private Switch relay;
		private Element bus;
		/// <summary>
		/// Overwritten on each loop pass just before its IOGate is built. Each gate gets the
		/// delegate value current at its construction, so reassigning the field later does not
		/// retarget earlier gates.
		/// </summary>
		private IOGate.calculateState output;
		/// <summary>
		/// left picks the left or right entity ids and name fragments. aircraft supplies the DC bus
		/// that every output also requires.
		/// </summary>
		internal SolutionType(PathTree aircraft, bool left)
		{
			// Only the first DC bus element is kept. Every gate result is false while it is
			// inactive.
			this.bus = aircraft.electrical.DCBus[0];
            // The relay gets a composed name, an id converted by StubDesigner.DisableDisk,
            // Domain.Misc and four state labels. The label order fixes which loop index each
            // position gets.
            this.relay = new Switch(NetworkConverter.AttachTemplate(154502) + (left ? NetworkConverter.AttachTemplate(50047) : NetworkConverter.AttachTemplate(50036)), StubDesigner.DisableDisk(left ? GlobalEntityEnum.WIPER_LEFT : GlobalEntityEnum.WIPER_RIGHT), Domain.Misc, new string[]
			{
				NetworkConverter.AttachTemplate(154515),
				NetworkConverter.AttachTemplate(154524),
				NetworkConverter.AttachTemplate(81362),
				NetworkConverter.AttachTemplate(81369)
			});
			// The labels are read back so that each gate name can end with its own label.
			string[] states = this.relay.getStates();
            
            // The default branch skips index 0 and any index above 3, so at most three gates are
            // made: 1 for the INT id, 2 for LOW and 3 for HIGH.
            for (int i = 0; i < states.Length; i++) {
                GlobalEntityEnum id;
                switch(i) {
					case 1:
					id = left ? GlobalEntityEnum.WIPER_LEFT_INT : GlobalEntityEnum.WIPER_RIGHT_INT;
					this.output = new IOGate.calculateState(this.CloseDisk);
					break;
                    case 2:
                    id = left ? GlobalEntityEnum.WIPER_LEFT_LOW : GlobalEntityEnum.WIPER_RIGHT_LOW;
                    this.output = new IOGate.calculateState(this.BatchBuildStub);
                    break;
                    case 3:
                    id = left ? GlobalEntityEnum.WIPER_LEFT_HIGH : GlobalEntityEnum.WIPER_RIGHT_HIGH;
                    this.output = new IOGate.calculateState(this.FindSelection);
                    break;
                    default:
                    continue;
                }

                 // The new IOGate is not stored by this class. Its name is the shared prefix, then
                 // a side-specific fragment, then states[i].
                 new IOGate(NetworkConverter.AttachTemplate(154502) + (left ? NetworkConverter.AttachTemplate(154544) : NetworkConverter.AttachTemplate(154531)) + states[i], Domain.Misc, StubDesigner.DisableDisk(id), this.output);


            }

		}
		/// <summary>
		/// True only when the relay reports position testcase and the stored bus is active. For
		/// example, with the relay at 2 and the bus powered, BatchBuildStub is true while CloseDisk
		/// and FindSelection are false.
		/// </summary>
		private bool DetachPciture(int testcase)
		{
			return this.relay.getState() == testcase && this.bus.isActive();
		}
		private bool CloseDisk()
		{
			return this.DetachPciture(1);
		}
		private bool BatchBuildStub()
		{
			return this.DetachPciture(2);
		}
		private bool FindSelection()
		{
			return this.DetachPciture(3);
		}
	}
    internal sealed class PackageLoader : CyvoTor.Element
    {
        private PathTree aircraft;
        private Element powerSupply;
        /// <summary>
        /// The public setter does no clamping. processState steps by 2 and the button handlers step
        /// by 20 with clamping. For example, 253 stepped up becomes 255, and 254 is left unchanged.
        /// </summary>
        public int brightness { get; set; }
        /// <summary>
        /// DisconnectStub cycles app and bcrs together, from neither to app, then to bcrs, then
        /// back to neither.
        /// </summary>
        public bool app { get; private set; }
        public bool bcrs { get; private set; }
        public bool standard { get; private set; }
        /// <summary>
        /// True only when powered, outside the reset window and not initializing. init is null
        /// exactly when initializing is false.
        /// </summary>
        private bool operational
        {
            get
            {
                return this.isPowered && !this.reset10 && !this.init.HasValue;
            }
        }
        /// <summary>
        /// MinValue means no reset has started. Otherwise the window lasts 10 seconds from
        /// reset10Started.
        /// </summary>
        public bool reset10
        {
            get
            {
                return this.reset10Started != DateTime.MinValue && DateTime.Now.Subtract(this.reset10Started).TotalSeconds < 10.0;
            }
        }
        /// <summary>
        /// Gives the whole seconds left in the reset window. An elapsed time of 3.7 s truncates to
        /// 3, giving 7. Outside the window it is null.
        /// </summary>
        public int? quickRealign
        {
            get
            {
                int? result = null;
                if (!this.reset10)
                {
                    return result;
                }
                return new int?(10 - (int)DateTime.Now.Subtract(this.reset10Started).TotalSeconds);
            }
        }
        /// <summary>
        /// An active input on inchesSwitch makes the local inches flag win. Otherwise qnhInches of
        /// the first FMS entry is used.
        /// </summary>
        public bool isInches
        {
            get
            {
                return (this.inchesSwitch.hasActiveInput ? this.inches : this.aircraft.navigation.fms.CleanAction()[0].qnhInches);
            }
        }
        /// <summary>
        /// Any one of these three magnitudes over its threshold counts as motion, and that pauses
        /// the initialization stopwatch.
        /// </summary>
        private bool motion
        {
            get
            {
                return Math.Abs(this.aircraft.bank) >= 1.0 || Math.Abs(this.aircraft.Format()) > 2.0 || Math.Abs(this.aircraft.EditEditor()) > 1.0;
            }
        }
        /// <summary>
        /// Deadline for running without supply power. MinValue means it is not armed.
        /// </summary>
        private DateTime backupPowerTimer;
        private bool _isPowered;
        /// <summary>
        /// Only a false-to-true change has an effect. It restarts the init stopwatch from zero,
        /// sets brightness to full and starts the reset window, so each power-up also shows the
        /// 10-second reset. Going false leaves initializing as it was.
        /// </summary>
        public bool isPowered
        {
            get
            {
                return this._isPowered;
            }
            set
            {
                if (value == this._isPowered)
                {
                    return;
                }
                this._isPowered = value;
                if (value)
                {
                    this.initTimer.Reset();
                    this.initTimer.Start();
                    this.initializing = true;
                    this.brightness = 255;
                    this.reset10Started = DateTime.Now;
                }
            }
        }
        private int DisconnectReference()
        {
            return (int)this.initTimer.Elapsed.TotalSeconds;
        }
        /// <summary>
        /// Seconds left of a 90-second initialization, floored at 0, so 95 s elapsed gives 0. It is
        /// null when not initializing. The stopwatch pauses during motion, so wall-clock time can
        /// run past 90 s.
        /// </summary>
        public int? init
        {
            get
            {
                int? result = null;
                if (!this.initializing)
                {
                    return result;
                }
                return new int?(Math.Max(0, 90 - this.DisconnectReference()));
            }
        }
        private DateTime motionLock;
        private ISwitch brightnessUp;
        private ISwitch brightnessDown;
        private ISwitch resetSwitch;
        private Switch inchesSwitch;
        public bool inches;
        /// <summary>
        /// Time the reset switch went to 1 while the element was operational. MinValue means it is
        /// released.
        /// </summary>
        private DateTime resetPush;
        /// <summary>
        /// Order matters: the power timers update first, isPowered is derived from them, and
        /// nothing else runs while unpowered.
        /// </summary>
        public override void processState()
        {
            // With supply present both deadlines are cleared, so a later loss starts fresh.
            if (this.powerSupply.isActive())
            {
                this.powerDownTimer = DateTime.MinValue;
                this.backupPowerTimer = DateTime.MinValue;
            }
            else
            {
                // After a loss with the battery switch on, the first call arms the 150-minute
                // backup deadline. A later call, or any call with the battery off, arms the
                // 3-second power-down deadline once.
                if (this.aircraft.electrical.batterySwitch.getState() == 1 && this.backupPowerTimer == DateTime.MinValue)
                {
                    this.backupPowerTimer = DateTime.Now.AddMinutes(150.0);
                }
                else if (this.powerDownTimer == DateTime.MinValue)
                {
                    this.powerDownTimer = DateTime.Now.AddSeconds(3.0);
                }
            }
            // Powered while no power-down deadline is armed, or before either deadline. With the
            // battery off, a loss at t keeps power until t+3 s. With it on, the backup deadline
            // keeps power after those 3 s lapse.
            this.isPowered = (this.powerDownTimer == DateTime.MinValue || DateTime.Now.CompareTo(this.powerDownTimer) < 0 || DateTime.Now.CompareTo(this.backupPowerTimer) < 0);
            if (!this.isPowered)
            {
                return;
            }
            // Up wins when both buttons are at 1.
            if (this.brightnessUp.getState() == 1 && this.brightness < 254)
            {
                this.brightness += 2;
            }
            else if (this.brightnessDown.getState() == 1 && this.brightness > 1)
            {
                this.brightness -= 2;
            }
            // A new reset needs the reset switch held at least 2 s since ChangeBitmap recorded the
            // press. It cannot restart while a window is running.
            if (!this.reset10)
            {
                if (this.resetSwitch.getState() == 1 && this.resetPush != DateTime.MinValue && DateTime.Now.Subtract(this.resetPush).TotalSeconds >= 2.0)
                {
                    this.reset10Started = DateTime.Now;
                }
            }
            // While initializing, the stopwatch runs only when the aircraft is still, so the
            // countdown advances only then.
            if (this.initializing)
            {
                if (this.motion)
                {
                    if (this.initTimer.IsRunning)
                    {
                        this.initTimer.Stop();
                    }
                }
                else if (!this.initTimer.IsRunning)
                {
                    this.initTimer.Start();
                }
                int? num = this.init;
                // Ends initialization only when init has a value of exactly 0.
                if (((num.GetValueOrDefault() == 0) ? num.HasValue : false))
                {
                    this.initializing = false;
                }
            }
        }
        private System.Diagnostics.Stopwatch initTimer;
        private DateTime reset10Started;
        /// <summary>
        /// Last value written by FormatContext. It is restored when standard is toggled off.
        /// </summary>
        private double qnh;
        private bool initializing;
        private DateTime powerDownTimer;
        /// <summary>
        /// A non-zero ISIS_BARO_SOURCE setting takes qnh from the first data source entry. Zero
        /// uses aircraft.OpenAspect().
        /// </summary>
        internal double SelectAction()
        {
            return (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.ISIS_BARO_SOURCE) != 0) ? DiskSet.instance.dataSource.BatchBuildStub()[0].qnh : this.aircraft.OpenAspect();
        }
        /// <summary>
        /// On a change to 1 it adds 20, so 250 becomes 270, which is clamped to 255. The clamp
        /// applies on every call.
        /// </summary>
        private void RegisterActivator(int parentVersion, int propStoreLength)
        {
            if (parentVersion != propStoreLength && propStoreLength == 1)
            {
                this.brightness += 20;
            }
            if (this.brightness > 255)
            {
                this.brightness = 255;
            }
        }
        /// <summary>
        /// On a change to 1 it subtracts 20, so 10 becomes -10, which is clamped to 0.
        /// </summary>
        private void DisposeDialog(int parentVersion, int propStoreLength)
        {
            if (parentVersion != propStoreLength && propStoreLength == 1)
            {
                this.brightness -= 20;
            }
            if (this.brightness < 0)
            {
                this.brightness = 0;
            }
        }
        private void TestNetwork(int parentVersion, int propStoreLength)
        {
            if (parentVersion != propStoreLength && propStoreLength == 1)
            {
                this.inches = !this.inches;
            }
        }
        /// <summary>
        /// A press while operational records the time that processState's 2-second hold test uses.
        /// A press while not operational leaves it unchanged, and state 0 clears it.
        /// </summary>
        private void ChangeBitmap(int parentVersion, int propStoreLength)
        {
            if (this.operational && parentVersion != propStoreLength && propStoreLength == 1)
            {
                this.resetPush = DateTime.Now;
                return;
            }
            if (propStoreLength == 0)
            {
                this.resetPush = DateTime.MinValue;
            }
        }
        private void DisconnectStub(int parentVersion, int propStoreLength)
        {
            if (parentVersion != propStoreLength && propStoreLength == 1)
            {
                if (this.app)
                {
                    this.app = false;
                    this.bcrs = true;
                    return;
                }
                if (this.bcrs)
                {
                    this.app = (this.bcrs = false);
                    return;
                }
                this.app = true;
                this.bcrs = false;
            }
        }
        /// <summary>
        /// Pairs the aircraft, held in the parentVersion field, with the PackageLoader, held in
        /// propStoreLength. The methods reuse those names as int parameters, so this.parentVersion
        /// and parentVersion differ.
        /// </summary>
        private sealed class BookmarkEventArgs
        {
            public PathTree parentVersion;
            public PackageLoader propStoreLength;
            internal void FormatContext(int parentVersion)
            {
                // The offset is scaled by 0.3386 when inches is set, added to OpenAspect(), stored
                // in qnh and sent to UncheckDrive. An offset of 3 with inches gives OpenAspect()
                // plus 1.0158.
                double num = (double)parentVersion;
                if (this.propStoreLength.inches)
                {
                    num *= 0.3386;
                }
                this.parentVersion.UncheckDrive(this.propStoreLength.qnh = this.parentVersion.OpenAspect() + num);
            }
            /// <summary>
            /// Any change to a non-zero state flips standard. Entering it sends 1013.0, and leaving
            /// it sends the stored qnh.
            /// </summary>
            internal void DetachPciture(int parentVersion, int propStoreLength)
            {
                if (parentVersion == propStoreLength || propStoreLength == 0)
                {
                    return;
                }
                this.propStoreLength.standard = !this.propStoreLength.standard;
                this.parentVersion.UncheckDrive(this.propStoreLength.standard ? 1013.0 : this.propStoreLength.qnh);
            }
        }
    }
}
