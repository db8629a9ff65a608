/*
 * Speedbrake arming and handle input, per-engine throttle and reverse input, a timed test switch,
 * power-delayed annunciator units, rudder trim, push-to-talk state and a configuration buzzer are
 * each modelled as elements that read and write shared aircraft state through PathTree.EditClient.
 * WindowContext works out arming from the handle percentage, breaker, failures and ground speed,
 * then feeds a SpeedbrakeController on each processState. AddinHelper writes forward or reverse
 * throttle for one engine index and skips repeats by keeping its last written value.
 * ResourceDictionary adds a two-second powered delay, which the three annunciator subclasses
 * combine with a registered failure to drive a fail light. The remaining classes build switches,
 * gauges and gates in their constructors and respond through the callbacks they register.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;

using BeldaLor;
using ObdeTro;
using LockheedMartin.Prepar3D.SimConnect;
using System.Linq;

namespace ZenreVio
{
    /// <summary>
    /// Speedbrake handle and associated logic.
    /// </summary>
    internal sealed class WindowContext : CyvoTor.Element
    {
        /// <summary>
        /// Gauge output of Speedbrake handle.
        /// </summary>
        public CyvoTor.Gauge output;
        /// <summary>
        /// Raw handle reading; processState treats it as a 0–255 value and scales it to a
        /// percentage.
        /// </summary>
        private CyvoTor.AnalogElement input;

        /// <summary>
        /// landArm is set true whenever the aircraft is airborne; donotArm and speedbrakeArmed are
        /// recomputed on every processState and also drive the two indicator light states.
        /// </summary>
        private bool landArm = false, donotArm = false, speedbrakeArmed = false;
        /// <summary>
        /// Handle position as a percentage (0–100), set from the analog input in processState or
        /// directly through CloseWindow.
        /// </summary>
        private float speedbrakeInput;

        /// <summary>
        /// Source of gear, anti-skid, ground state, ground speed and the value sequences passed to
        /// the controller.
        /// </summary>
        private PathTree aircraft;
        internal ObdeTro.SpeedbrakeController controller;

        // flags to move servo
        private bool deployFlag = false, restowFlag = false;
        /// <summary>
        /// DateTime.MinValue marks "no release pending"; a later time is the moment the matching
        /// servo flag is dropped.
        /// </summary>
        private DateTime deployRelease = DateTime.MinValue, restowRelease = DateTime.MinValue;
        
        /// <summary>
        /// Failure object for preventing speedbrake arming.
        /// </summary>
        public CyvoTor.Failure doNotArmFailure;

        /// <summary>
        /// Length of time Restow and Deploy keep their flag raised before processState clears it.
        /// </summary>
        private const int maxSpeedbrakeServoPowerSeconds = 5;

        /// <summary>
        /// May be null; processState only checks isActive when it is set.
        /// </summary>
        private CyvoTor.Element autoSpeedBrakeCB;
        /// <summary>
        /// Steps run in a fixed order: latch the failure, compute donotArm and arming, feed the
        /// controller, update landArm, read the handle, then expire the servo timers. The handle is
        /// read after the feed, so arming and the controller see the percentage from the previous
        /// call.
        /// </summary>
        public override void processState()
        {
            // activate doNotArmFailure if anti-skid is inop
            if (aircraft.landingGear.antiSkid.antiSkidInop != null)
            {
                // This only triggers the failure. Nothing in this method resets it once anti-skid
                // recovers.
                if (aircraft.landingGear.antiSkid.antiSkidInop.failed)
                {
                    // The check stops softwareTrigger from being called again on every cycle while
                    // the failure is already set.
                    if (!doNotArmFailure.failed)
                        doNotArmFailure.softwareTrigger();
                }
            }

            // activate doNotArm if the auto speedbrake breaker is active or the failure is set
            // DoNotArm also remains if spdbrk lever is up & gnd speed < 60
            donotArm = ((autoSpeedBrakeCB != null && autoSpeedBrakeCB.isActive()) || doNotArmFailure.failed)
                || (speedbrakeInput > 1 && aircraft.onGround && aircraft.groundSpeedKTS < 60);
            // Example: handle at 10%, landArm true, breaker inactive, no failure, airborne gives
            // armed. The same handle at 50 kt on the ground sets donotArm, because 10 > 1 and 50 <
            // 60, so arming is refused.
            speedbrakeArmed = armed && landArm && !donotArm;

            // Besides the ground and armed state, the controller receives whether either of the
            // first two RemoveToolbox values is true, the ground speed, whether any Print value
            // exceeds 10, and whether TestServer exceeds 1.
            controller.feed(aircraft.onGround, speedbrakeArmed,
                aircraft.RemoveToolbox().Take(2).Any(x => x),
                aircraft.groundSpeedKTS,
                aircraft.Print().Any(x => x > 10),        // any spoiler in a deployed range
                aircraft.TestServer() > 1);      // any amount of trim forward in speedbrake has no effect so it isnt needed

            // reset land arm anytime in the air
            if (!PathTree.EditClient.onGround)
                landArm = true;

            // With no active analog input, speedbrakeInput keeps its last value, which can come
            // from CloseWindow.
            if (input.hasActiveInput)
            {
                int inputV = input.getValue();
                // 100 * inputV is an integer product, then divided as float. Example: 128 gives
                // 12800 / 255f ≈ 50.2%, and 255 gives 100%.
                speedbrakeInput = 100 * inputV / 255f;

                // The second argument is true only when the raw reading is exactly 1.
                PathTree.EditClient.BuildProcess(speedbrakeInput, inputV == 1);
            }

            // Once the stored restow release time has passed, both the time and the flag are reset
            // so the servo stops being powered.
            if (QueueEditor.DisableDisk(restowRelease, DateTime.MinValue))
                if (DateTime.Now.CompareTo(restowRelease) > 0)
                {
                    restowRelease = DateTime.MinValue;
                    restowFlag = false;
                }

            // Same expiry handling as above, for the deploy direction.
            if (QueueEditor.DisableDisk(deployRelease, DateTime.MinValue))
                if (DateTime.Now.CompareTo(deployRelease) > 0)
                {
                    deployRelease = DateTime.MinValue;
                    deployFlag = false;
                }
        }

        /// <summary>
        /// Sets the handle percentage directly. The next processState overwrites it while the
        /// analog input is active.
        /// </summary>
        public void CloseWindow(float value)
        {
            speedbrakeInput = value;
        }

        /// <summary>
        /// Returns a raw 0–255 style value: the analog reading if active, otherwise TestServer
        /// scaled by 2.55 and truncated. Example: 40 gives (int)102.0 = 102.
        /// </summary>
        public int BuildMemory()
        {
            if (input.hasActiveInput)
                return input.getValue();
            else
                return (int)(aircraft.TestServer() * 2.55);
        }


        /// <summary>
        /// Is the speedbrake lever out of the down position?
        /// </summary>
        public bool armed
        {
            get{
                // Counts as out of the down position from 0.05% of handle travel, or when
                // TestServer reports at least 1.0.
                return speedbrakeInput >= 0.05 || PathTree.EditClient.TestServer() >= 1.0;
            }
        }

        // power the servo for a limited time
        private void Restow()
        {
            // Restow and Deploy exclude each other: raising one flag clears the other, and only
            // the raised direction gets a fresh release time five seconds ahead.
            restowFlag = true;
            deployFlag = false;
            restowRelease = DateTime.Now.AddSeconds(maxSpeedbrakeServoPowerSeconds);
        }

        private void Deploy()
        {
            deployFlag = true;
            restowFlag = false;
            deployRelease = DateTime.Now.AddSeconds(maxSpeedbrakeServoPowerSeconds);
        }

        private CyvoTor.IndicatorState ArmedLightState()
        {
            // Bright exactly while the last processState found the handle armed, landArm set and
            // donotArm clear.
            return (speedbrakeArmed) ? CyvoTor.IndicatorState.BRIGHT : CyvoTor.IndicatorState.OFF;
        }
        private CyvoTor.IndicatorState DoNotArmLightState()
        {
            return (donotArm) ? CyvoTor.IndicatorState.BRIGHT : CyvoTor.IndicatorState.OFF;
        }
    }
    /// <summary>
    /// Per-engine throttle element: forward input is sent as a positive percentage and reverse as a
    /// negative one, through ShowTreeNode for this engine index.
    /// </summary>
    internal sealed class AddinHelper : CyvoTor.Element
    {
        /// <summary>
        /// input is the forward lever and reverseInput the reverse lever. Both are read as 0–255.
        /// </summary>
        public CyvoTor.AnalogElement input, reverseInput;

        private CyvoTor.Gauge output;
        private CyvoTor.Switch reverserSwitch;

        private int index;
        /// <summary>
        /// Last value written through ShowTreeNode, used to skip identical writes. Forward writes
        /// store a percentage and reverse writes store the raw reading.
        /// </summary>
        private double writtenThrottle;

        /// <summary>
        /// An active non-zero reading becomes a percentage capped at ConnectCommand. Example: 255
        /// gives 100, limited to 95 if the cap is 95. A zero or inactive reading falls through to
        /// the nullable filled by PluginSettings.DisableDisk, which starts as null.
        /// </summary>
        private double? ReadThrottleInput()
        {
            if (input.hasActiveInput)
            {
                int inputV = input.getValue();
                if (inputV > 0)
                {
                    double maxOpen = PathTree.EditClient.ConnectCommand();
                    double open = 100 * inputV / 255.0;
                    if (open > maxOpen) open = maxOpen;

                    return open;
                }
            }
            double? writeByte = null;
            PluginSettings.DisableDisk(ref writeByte);
            return writeByte;
        }

        /// <summary>
        /// Nothing is written while the output gauge reports servo power or flightModeBool[11] is
        /// set.
        /// </summary>
        public override void processState()
        {
            if (output.servoPower
                || PathTree.EditClient.navigation.fms.flightModeBool[11]) return;


            // analog input
            // straightforward, just move the engine according to input value
            double? inputV = ReadThrottleInput();
            if (inputV.HasValue)
            {
                // attempt to sync throttle value to other engine
                // should reduce likelihood of engine rolling back, especially when using autothrottle.
                if (PathTree.EditClient.navigation.fms.flightModes[0] == NavModeEnum.Eng1TO)
                {
                    // Index 0 pairs with engine 1 and every other index pairs with engine 0, so
                    // this pairing assumes two throttle elements.
                    double? otherThrottle = PathTree.EditClient.misc.throttles[(index == 0) ? 1 : 0].ReadThrottleInput();
                    if (otherThrottle.HasValue)
                    {
                        // set to average
                        if (Math.Abs(inputV.Value - otherThrottle.Value) <= 6)
                            inputV = (inputV.Value + otherThrottle.Value) / 2;
                    }
                }

                // Prevents rewriting the same value each cycle. Because the sync above can change
                // inputV, the average is what gets stored.
                if (writtenThrottle == inputV) return;

                writtenThrottle = inputV.Value;

                // pass input value
                PathTree.EditClient.ShowTreeNode(index, inputV.Value);
                return;
            }
            // end analog input
            else
            if (reverseInput.hasActiveInput || reverserSwitch.getState() == 1)
            {
                int reverseV;
                // A reverser switch in state 1 forces full reverse (255), whatever the analog
                // reverse lever reads.
                if (reverserSwitch.getState() == 1) reverseV = 255;
                else reverseV = reverseInput.getValue();

                if (reverseV == writtenThrottle) return;

                writtenThrottle = reverseV;

                double reverseAngle = 100 * reverseV / 255.0;
                // Example: a raw 255 gives 100 * 255 / 255.0 = 100, so -100 is sent.
                PathTree.EditClient.ShowTreeNode(index, -reverseAngle);

                return;
            }

            // reset to idle if no inputs are present
            if (input.hasActiveInput)
            {
                // Reached when forward input is active but reads 0, no plugin value exists and no
                // reverse source is active. Idle is rewritten on every such cycle with no repeat
                // check.
                writtenThrottle = 0;
                PathTree.EditClient.ShowTreeNode(index, 0);
            }
        }
    }
    /// <summary>
    /// Test switch for one side: switching on schedules a test that starts two seconds later and
    /// ends five seconds after the press. testing reports whether it is running.
    /// </summary>
    internal sealed class PathType : CyvoTor.Element
    {
        /// <summary>
        /// Is test running?
        /// </summary>
        public bool testing = false;
        /// <summary>
        /// Scheduled test window. DateTime.MinValue in start means no test is pending.
        /// </summary>
        private DateTime start, stop;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="captain">True for the captain's side.</param>
        public PathType(bool captain)
        {
            // The side number 1 or 2 selects the switch id. The captain flag also picks which
            // global entity the switch uses.
            string rootId = DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(155578), captain ? 1 : 2);
            GlobalEntityId glob = StubDesigner.DisableDisk(captain ? GlobalEntityEnum.testSwitch1 : GlobalEntityEnum.testSwitch2);

            // create & configure switch object
            new CyvoTor.Switch(
                rootId,
                glob,
                Domain.Misc,
                OnSwitchChange,
                new string[] { NetworkConverter.AttachTemplate(20761), NetworkConverter.AttachTemplate(36678) });
        }
        public override void processState()
        {
            // With start at its unset value, any running state is cleared before the timer checks.
            if (RegistryAttribute.DisableDisk(start, DateTime.MinValue))
            {
                testing = false;
                return;
            }

            if (testing)
            {
                // stop test when timer elapses
                DateTime now = DateTime.Now;
                // After stop passes, both times are reset, so the next cycle takes the
                // early-return path above.
                if (now.CompareTo(stop) > 0)
                {
                    testing = false;
                    start = stop = DateTime.MinValue;
                }
            }
            else // not testing, start timer when start time elapses
            {
                DateTime now = DateTime.Now;
                // Example: pressed at T gives start T+2 and stop T+5. testing turns true on the
                // first cycle after T+2 and false on the first cycle after T+5.
                testing = now.CompareTo(start) > 0;
            }
        }

        private void OnSwitchChange(int oldState, int newState)
        {
            // Only a change into state 1 schedules a test. Switching off does not cancel one
            // already scheduled, and pressing again restarts both times.
            if (newState == oldState) return;
            if (newState == 1) // on/up
            {
                start = DateTime.Now.AddSeconds(2);
                stop = DateTime.Now.AddSeconds(5);
            }
        }
    }
    /// <summary>
    /// Base for units that become active only after any power source has been active for two
    /// seconds in a row. Losing every source clears it at once.
    /// </summary>
    internal class ResourceDictionary : CyvoTor.Element
    {
        internal bool active;
        private DateTime powerApplied = DateTime.MinValue;
        /// <summary>
        /// With an empty array, Any is false, so active stays false.
        /// </summary>
        private CyvoTor.Element[] powerSource;

        public ResourceDictionary(string id, CyvoTor.Element[] powerSources) : base(id)
        {
            powerSource = powerSources;
        }
        public override void processState()
        {
            // check servo power
            // set active if power applied for 2 seconds

            if (!powerSource.Any(x => x.isActive()))
            {
                active = false;
                powerApplied = DateTime.MinValue;
            }
            else
            if (RegistryAttribute.DisableDisk(powerApplied, DateTime.MinValue))
                powerApplied = DateTime.Now;
            else
            {
                // The first powered cycle only records the time. Example: power at T means active
                // is set on the first call at or after T+2 and stays set until all sources drop.
                DateTime t = powerApplied.AddSeconds(2);
                if (t.CompareTo(DateTime.Now) <= 0)
                    active = true;
            }
        }
    }
    /// <summary>
    /// Managing gauge output to system annunciator.
    /// </summary>

    internal sealed class DiskLayout : ResourceDictionary
    {
        private CyvoTor.Failure speedTrimFail;

        /// <summary>
        /// The Speed Trim light: lit while the unit has had no power for 2 seconds or its failure is set.
        /// </summary>
        public DiskLayout(string id, CyvoTor.Element[] powerSources) : base(id, powerSources)
        {
            // The failure is registered with this element, and the indicator reads FailLightState
            // to stay lit while the unit is inactive or failed.
            speedTrimFail = new CyvoTor.Failure("fail.b737.fltctrl.speedTrim", StubDesigner.DisableDisk(GlobalEntityEnum.F_SPEED_TRIM), new CyvoTor.ATA(new short[] { 27 }), "Speed Trim failure", "Flight Controls", "Speed Trim", new CyvoTor.FailGroupEnum[0]);
            addFailure(speedTrimFail);
            new CyvoTor.Indicator(id, StubDesigner.DisableDisk(GlobalEntityEnum.I_OH_SPEED_TRIM), Domain.FlightControls, FailLightState);
        }

        private bool failLight
        {
            get
            {
                // Unlike the other two lights, this one also lights when adirs.EditFunction
                // returns false.
                return !active || !PathTree.EditClient.navigation.adirs.EditFunction() || speedTrimFail.failed;
            }
        }

        private CyvoTor.IndicatorState FailLightState()
        {
            return (failLight) ? CyvoTor.IndicatorState.BRIGHT : CyvoTor.IndicatorState.OFF;
        }
    }
    /// <summary>
    /// Managing gauge output to system annunciator.
    /// </summary>

    internal sealed class Options : ResourceDictionary
    {
        private CyvoTor.Failure machTrimFail;

        /// <summary>
        /// The Mach Trim light: lit while the unit has had no power for 2 seconds or its failure is set.
        /// </summary>
        public Options(string id, CyvoTor.Element[] powerSources) : base(id, powerSources)
        {
            // Same pattern as the speed trim unit, with its own failure id and overhead indicator.
            machTrimFail = new CyvoTor.Failure("fail.b737.fltctrl.machTrim", StubDesigner.DisableDisk(GlobalEntityEnum.F_MACH_TRIM), new CyvoTor.ATA(new short[] { 27 }), "Mach Trim failure", "Flight Controls", "Mach Trim", new CyvoTor.FailGroupEnum[0]);
            addFailure(machTrimFail);
            new CyvoTor.Indicator(id, StubDesigner.DisableDisk(GlobalEntityEnum.I_OH_MACH_TRIM), Domain.FlightControls, FailLightState);
        }

        private bool failLight
        {
            get
            {
                // Lit until the unit has had two seconds of power, or while the failure is set.
                return !active || machTrimFail.failed;
            }
        }

        private CyvoTor.IndicatorState FailLightState()
        {
            return (failLight) ? CyvoTor.IndicatorState.BRIGHT : CyvoTor.IndicatorState.OFF;
        }
    }
    /// <summary>
    /// Managing gauge output to system annunciator.
    /// </summary>

    internal sealed class ToolbarStack : ResourceDictionary
    {
        private CyvoTor.Failure autoSlatFail;

        /// <summary>
        /// The Auto Slat light: lit while the unit has had no power for 2 seconds or its failure is set.
        /// </summary>
        public ToolbarStack(string id, CyvoTor.Element[] powerSources) : base(id, powerSources)
        {
            // Same pattern again for the auto slat failure and its overhead indicator.
            autoSlatFail = new CyvoTor.Failure("fail.b737.fltctrl.autoSlat", StubDesigner.DisableDisk(GlobalEntityEnum.F_AUTO_SLAT), new CyvoTor.ATA(new short[] { 27 }), "Auto Slat failure", "Flight Controls", "Auto Slat", new CyvoTor.FailGroupEnum[0]);
            addFailure(autoSlatFail);
            new CyvoTor.Indicator(id, StubDesigner.DisableDisk(GlobalEntityEnum.I_OH_AUTO_SLAT), Domain.FlightControls, FailLightState);
        }

        private bool failLight
        {
            get
            {
                // Lit until the unit has had two seconds of power, or while the failure is set.
                return !active || autoSlatFail.failed;
            }
        }

        private CyvoTor.IndicatorState FailLightState()
        {
            return (failLight) ? CyvoTor.IndicatorState.BRIGHT : CyvoTor.IndicatorState.OFF;
        }
    }
    /// <summary>
    /// Managing of the rudder trim.
    /// </summary>
    internal sealed class NetworkHelper : CyvoTor.Element
    {
        /// <summary>
        /// Failure of the rudder trim actuator.
        /// </summary>
        private CyvoTor.Failure rudderTrimActuatorFailure;
        /// <summary>
        /// Failure of the rudder trim position indication.
        /// </summary>
        private CyvoTor.Failure rudderTrimPositionTransducerFailure;

        /// <summary>
        /// powerSource gates trim movement and the needle servo. indicatorSource controls the off
        /// flag.
        /// </summary>
        private CyvoTor.Element powerSource, indicatorSource;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">ID.</param>
        /// <param name="power">Power source of the trim.</param>
        /// <param name="indicator">Power source of the indicator.</param>
        public NetworkHelper(string id, CyvoTor.Element power, CyvoTor.Element indicator) : base(id)
        {
            // The switch callback and gauge use these references, so they must be set before those
            // objects are created below.
            powerSource = power;
            indicatorSource = indicator;

            // create failure(s)
            if (DiskSet.instance.rd || DiskSet.instance.commercial)
            {
                // Both failures exist only when DiskSet reports rd or commercial. Otherwise they
                // stay null, and every use checks for null.
                rudderTrimActuatorFailure = new CyvoTor.Failure("fail.b737.eng.rudderTrimActuator", null, new CyvoTor.ATA(new short[] { 27 }), "Trim Motor Failure", "Trim", "Rudder Trim Actuator failure", new CyvoTor.FailGroupEnum[0]);
                rudderTrimPositionTransducerFailure = new CyvoTor.Failure("fail.b737.eng.rudderTrimPositionTransducer", null, new CyvoTor.ATA(new short[] { 27 }), "Trim Position Failure", "Trim", "Rudder Trim Position Indication failure", new CyvoTor.FailGroupEnum[1]);
            }

            // subscribe a switch
            new CyvoTor.Switch("b737.rudder.trim.indication.switch",
                StubDesigner.DisableDisk(GlobalEntityEnum.rudderTrimIndicator),
                Domain.Misc, (i, k) =>
                {
                    // State 1 gives +6, state 0 gives 0 and any other state (down) gives -6.
                    // Nothing is sent without trim power or while the actuator failure is set.
                    if (powerSource.isActive())
                        if (rudderTrimActuatorFailure == null || (rudderTrimActuatorFailure != null && !rudderTrimActuatorFailure.failed))
                            ActivatorList.QuoteImage.RebuildBuilder((k == 1 ? 1 : (k == 0 ? 0 : -1)) * 6);
                },
                new string[] { "rudder.trim.off", "rudder.trim.up", "rudder.trim.down", }
            );

            // create a gauge
            new DatabaseTable(indicator, TrimIndicatorValue);

            // The gate follows offFlag, which is true whenever the indicator power source is
            // inactive.
            new CyvoTor.IOGate("b737.rudder.trim.indication.reset", Domain.Misc, StubDesigner.DisableDisk(GlobalEntityEnum.rudderTrimIndicatorReset), OffFlagState);
        }

        /// <summary>
        /// Is off flag.
        /// </summary>
        [CyvoTor.DebugItem]
        public bool offFlag
        {
            get
            {
                return !indicatorSource.isActive();
            }
        }

        private double _lastValue = 0.0;
        /// <summary>
        /// Returns -10 when unpowered, returns the remembered value while the transducer failure is
        /// set, and otherwise reads ToggleStub and remembers it. A failure before the first read
        /// shows 0.
        /// </summary>
        private double TrimIndicatorValue()
        {
            if (offFlag)
                return -10.0;

            // if position transducer failure exists and shows failed
            // then return the last recorded value
            // used as indication memory
            if (rudderTrimPositionTransducerFailure != null)
                if (rudderTrimPositionTransducerFailure.failed)
                    return _lastValue;

            _lastValue = PathTree.EditClient.ToggleStub();
            return _lastValue;
        }

        private bool OffFlagState()
        {
            return offFlag;
        }

        /// <summary>
        /// Needle gauge whose servo power follows the trim power source, while inputPower is fixed
        /// at true.
        /// </summary>
        private sealed class DatabaseTable : CyvoTor.Gauge
        {
            private CyvoTor.Element powerSource;

            /// <summary>The rudder trim indicator's needle, driven while power is there.</summary>
            public DatabaseTable(CyvoTor.Element power, valueDelegate value)
                : base("b737.rudder.trim.indication", Domain.Misc, "units", value, new int[0])
            {
                powerSource = power;
            }
            public bool inputPower
            {
                get { return true; }
            }
            public override bool servoPower
            {
                get
                {
                    return powerSource.isActive();
                }
            }
        }
    }

    /// <summary>
    /// Builds the push-to-talk switches. Any change to the four stored switches recomputes
    /// transmitState and passes it to DisableNode.
    /// </summary>
    internal sealed class ConditionResolver
    {
        CyvoTor.ISwitch captainFilled, firstOfficerFilled, bothFilled,
			captainPtt, firstOfficerPtt, cockpitServicePtt;

        public ConditionResolver()
        {
            captainPtt = new CyvoTor.Switch("b737.ptt.1", StubDesigner.DisableDisk(GlobalEntityEnum.ptt1), Domain.Misc, OnPtt1Change, new string[] { "inactive", "2", "1,2" });
            firstOfficerPtt = new CyvoTor.Switch("b737.ptt.2", StubDesigner.DisableDisk(GlobalEntityEnum.ptt2), Domain.Misc, OnPtt2Change, new string[] { "inactive", "2", "1,2" });
            cockpitServicePtt = new CyvoTor.Switch("b737.ptt.cabin", StubDesigner.DisableDisk(GlobalEntityEnum.pttCabin), Domain.Misc, OnCabinPttChange, new string[] { "inactive", "2", "1,2" });
            bothFilled = new CyvoTor.Switch("b737.ptt.3", StubDesigner.DisableDisk(GlobalEntityEnum.ptt12), Domain.Misc, OnPtt12Change, new string[] { "inactive", "2", "1,2" });

            new CyvoTor.Switch("b737.ptt.3relay", StubDesigner.DisableDisk(GlobalEntityEnum.pttRelay), Domain.Misc, (i, k) =>
            {
                // The relay switch maps state 0 to 0, state 1 to 1 and state 2 to -1 directly,
                // without going through transmitState.
                ActivatorList.QuoteImage.InsertGroup(k == 0 ? 0 : (k == 1 ? 1 : -1));
            }, new string[] { "inactive", "2", "1,2" });


            // Reports the negated ToggleAddin value and allows the discrete values -1, 0 and 1.
            new CyvoTor.Gauge("b737.ptt.state",
                Domain.Misc, "tooltips.ptt.state",
                () => -PathTree.EditClient.ToggleAddin(),
                new int[] { -1, 0, 1 }
            );
        }

        /// <summary>
        /// calculate whether the aircraft considers both PTT buttons being pressed
        /// </summary>
        private int transmitState
        {
            get
            {
                int state = 0;

                // With priority enabled, captain and first officer count only when both switches
                // agree, and cabin and ptt.3 likewise. A non-zero pilot result wins. Example:
                // pilots both 1 and cabin pair both 2 gives 1. Pilots 1 and 0 falls back to the
                // cabin pair.
                if (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.PassengerInterphoneHasPriorityOverPilots) != 0)
                {
                    int captainTX = (captainPtt.getState() == firstOfficerPtt.getState()) ? captainPtt.getState() : 0;
                    int cabinTx = (cockpitServicePtt.getState() == bothFilled.getState()) ? cockpitServicePtt.getState() : 0;

                    state = (captainTX == 0) ? cabinTx : captainTX;
                }
                else
                    state = (captainPtt.getState() == 0) ? cockpitServicePtt.getState() : captainPtt.getState();


                // convert the state
                switch (state)
                {
                    // State 2 ("1,2") and any other value map to -1.
                    case 1: return 1;
                    case 0: return 0;
                }

                return -1;
            }
        }

        private void OnPtt1Change(int oldState, int newState)
        {
            ActivatorList.QuoteImage.DisableNode(transmitState);
        }

        private void OnPtt2Change(int oldState, int newState)
        {
            ActivatorList.QuoteImage.DisableNode(transmitState);
        }

        private void OnCabinPttChange(int oldState, int newState)
        {
            ActivatorList.QuoteImage.DisableNode(transmitState);
        }

        private void OnPtt12Change(int oldState, int newState)
        {
            ActivatorList.QuoteImage.DisableNode(transmitState);
        }
    }
    /// <summary>
    /// Builds the configuration switch, the two push-switch lights and, on some DiskSet types, the
    /// buzzer gate.
    /// </summary>
    internal sealed class DeploymentManager
    {
        public DeploymentManager()
        {
            // The helper receives the switch only after it is constructed below, and the buzzer
            // gate reads it through BuzzerActive.
            BuzzerLogic t = new BuzzerLogic();

            // create status lights
            new CyvoTor.Indicator("b737.config.leftPush", "systemAnnunciator.leftPush", StubDesigner.DisableDisk(GlobalEntityEnum.configPushSwitch), Domain.Misc, null).addPressToTest(StubDesigner.DisableDisk(GlobalEntityEnum.sysAnnunTest), false);
            new CyvoTor.Indicator("b737.config.rightPush", "systemAnnunciator.rightPush", StubDesigner.DisableDisk(GlobalEntityEnum.configRightPushSwitch), Domain.Misc, null).addPressToTest(StubDesigner.DisableDisk(GlobalEntityEnum.sysAnnunTestRight), false);

            // configuration switch
            t.configSwitch = new CyvoTor.Switch(
                "b737.config",
                StubDesigner.DisableDisk(GlobalEntityEnum.configSwitch),
                Domain.Misc,
                new string[] { "configsw.normal", "configsw.left", "configsw.right" }
            );

            // The buzzer gate exists only when DiskSet reports rd, commercial or academic.
            if (DiskSet.instance.rd || DiskSet.instance.commercial || DiskSet.instance.academic)
                new CyvoTor.IOGate("b737.config.buzzer", Domain.Misc, StubDesigner.DisableDisk(GlobalEntityEnum.configBuzzer), t.BuzzerActive);
        }

        private sealed class BuzzerLogic
        {
            public CyvoTor.ISwitch configSwitch;

            internal bool BuzzerActive()
            {
                int buzzerState = configSwitch.getState();
                // In normal (0) or lower, the buzzer follows whether any RemoveLine value is true.
                // Otherwise state 2 (right) sounds it and state 1 (left) keeps it silent.
                if (buzzerState <= 0) // off or normal
                    return PathTree.EditClient.RemoveLine().Any(x => x);

                return buzzerState == 2;
            }
        }

    }
}
