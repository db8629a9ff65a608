/*
 * Models probe and wing heating as simulation elements, each recomputing its state in processState
 * or processSlow from bus availability, switch positions and aircraft data read from PathTree. The
 * pitot converters drive power consumers and write a heated flag into the air-data pitot entries.
 * The probe heater runs a temperature model with hysteresis, a short power hold-over and an
 * overheat latch. The TAT probe adds test heat to the reading it reports. The wing anti-ice
 * element wraps its switch so ground logic can force both bleed valves shut, and it runs a timed
 * trip that feeds two light gates. The outer class exposes a few of these results to callers.
 */
using System;
using System.Linq;
using CyvoTor;
using BeldaLor;
using ObdeTro;

namespace ZenreVio
{
    sealed class PartitionHelper : Subsystem
    {
        private PathTree aircraft;
        private Switch leftSwitch;
        private Switch rightSwitch;
        private CommandConverter pitotHeatL;
        private CommandConverter pitotHeatR;
        private CommandConverter pitotHeatAux;
        private Valve taiLeft;
        private Valve taiRight;
        private ProcessOptions tatProbe;
        public DialogToken wingAntiIce;

        /// <summary>
        /// Reports the probe's value: the accumulated test heat plus aircraft.InsertDisk.
        /// </summary>
        public double TAT
        {
            get { return tatProbe.TAT; }
        }

        /// <summary>
        /// Returns a new two-element array on each call: index 0 holds the left valve's open state
        /// and index 1 the right.
        /// </summary>
        public bool[] UpdateEmulator()
        {
            bool[] taiOpen = new bool[2];
            taiOpen[0] = taiLeft.isOpen;
            taiOpen[1] = taiRight.isOpen;
            return taiOpen;
        }

        /// <summary>
        /// True when the left or right converter is active; the auxiliary one is not considered.
        /// </summary>
        public bool ChangeLine()
        {
            return pitotHeatL.active || pitotHeatR.active;
        }

        public sealed class CommandConverter : Element
        {
            /// <summary>
            /// Wires a 0.5 consumer to the bus and creates an indicator whose lambda reads active.
            /// The ground flag only chooses which failure-name constant is appended.
            /// </summary>
            public CommandConverter(string system, string lightid, GlobalEntityEnum switchid, Switch auto, Element bus, Element dir, bool ground) : base(system)
            {
                powerSource = bus;
                inputSwitch = auto;
                name = system;
                addFailure(new Failure(system, null, new ATA(30), "Pitot Heat", Constants.CONST_737_FAILURE_PCOMPUTERS_FAULT + (ground ? Constants.CONST_737_FAILURE_PCOMPUTER_LEFT_NAME : Constants.CONST_737_FAILURE_PCOMPUTER_RIGHT_NAME), system, Element.Emergency));
                consumer = new Consumer(system, 0.5);
                consumer.connect(bus);
                processDemand_dependsOn(bus);
                indicator = new Indicator(system, lightid, StubDesigner.DisableDisk(switchid), Domain.Heating, dir, () =>
                {
                    // For entity 189, the light stays off while the TAT probe test is running,
                    // whatever active says.
                    if (switchid == (GlobalEntityEnum)189)
                    {
                        if (PathTree.EditClient.heating.tatProbe.test)
                            return IndicatorState.OFF;
                    }
                    // The light is bright whenever the heater is not active.
                    if (!active)
                    {
                        return IndicatorState.BRIGHT;
                    }

                    return IndicatorState.OFF;
                }, TemplateStack.SearchDomain(warningGroupEnum.ANTI_ICE));
            }

            Indicator indicator;
            Element powerSource;
            Switch inputSwitch;
            public bool active = false;
            private string name;
            Consumer consumer;
            /// <summary>
            /// active needs no failure, available power above 0 and switch state 1. The result
            /// drives the consumer and the heated flag of one pitot entry: the right name maps to
            /// index 2, the left name to 1 and any other name to 0.
            /// </summary>
            public override void processState()
            {
                active = ((!failed) && (powerSource.getAvailable() > 0) && (inputSwitch.getState() == 1));
                consumer.set(active);
                PathTree.EditClient.navigation.adirs.airdata.pitot[name == Constants.CONST_737_PITOTHEAT_PROCESSOR_CONSUMER_NAME_RIGHT ? 2 : name == Constants.CONST_737_PITOTHEAT_PROCESSOR_CONSUMER_NAME_LEFT ? 1 : 0].heated = active;
            }
        }

        public sealed class TreeNodeContext : Element
        {
            Switch inputSwitch;
            Element powerSource;
            bool active;
            bool overheat;
            Consumer consumer;
            [DebugItem]
            double temp;
            PathTree aircraft;

            bool powered;
            bool needPower;
            bool overheatLight;
            ISwitch testSwitch;

            public TreeNodeContext(string system, GlobalEntityEnum startingValue, GlobalEntityEnum lightid, GlobalEntityEnum switchid, Element bus, PathTree acf, ISwitch test, int idx) : base(Constants.CONST_737_PITOTHEAT_PROCESSOR_SYSTEM_NAME + system)
            {
                // Keeps the name before prefixing, because the failure takes it as its last
                // argument.
                var local_system = system;
 
                system = Constants.CONST_737_PITOTHEAT_ELEMENT_NAME + system;
                powerSource = bus;
                inputSwitch = new Switch(system, StubDesigner.DisableDisk(startingValue), Domain.Heating, new string[] { Constants.CONST_737_COMMAND_UP, Constants.CONST_737_COMMAND_DOWN });
                // Quickstart cold sets the switch to 0 and hot sets it to 1.
                Quickstart.bind(Quickstart.QuickStartOptionEnum.cold, inputSwitch, 0);
                Quickstart.bind(Quickstart.QuickStartOptionEnum.hot, inputSwitch, 1);
                consumer = new Consumer(system, 0.1);
                this.aircraft = acf;
                this.testSwitch = test;
                consumer.connect(bus);
                processDemand_dependsOn(bus);
                addFailure(new Failure(system + Constants.CONST_737_PITOTHEAT_FAILURE_ELEMENT_NAME, null, new ATA(30), Constants.CONST_737_FAILURE_PITOTHEAT_FAULT, Constants.CONST_737_FAILURE_PITOTHEAT_NAME, local_system, Element.Emergency));
                // Both indicators call HideSolution and ConnectMenu when queried, so they show the
                // state left by the last processState.
                _ = new Indicator(system + Constants.CONST_737_PITOTHEAT_ON_ELEMENT_NAME, Constants.CONST_737_PITOTHEAT_FAULT_ON_ELEMENT_NAME, StubDesigner.DisableDisk(lightid), Domain.Heating, acf.electrical.masterDimSectors[idx], HideSolution, (BeldaLor.IndicatorColor)2);
                _ = new Indicator(system + Constants.CONST_737_PITOTHEAT_OVERHEAT_ELEMENT_NAME, Constants.CONST_737_PITOTHEAT_FAULT_OVERHEAT_ELEMENT_NAME, StubDesigner.DisableDisk(switchid), Domain.Heating, acf.electrical.masterDimSectors[idx], ConnectMenu, TemplateStack.SearchDomain(warningGroupEnum.ANTI_ICE));
            }

            bool k2Latch
            {
                get { return powered; }
            }


            public override void processState()
            {

                // powered stays true for 0.1 s after power, the switch or an overheat removes it.
                // The first failing call stamps the end time once, later failing calls keep that
                // stamp, and a passing call clears it.
                bool powered_test = ((powerSource.getAvailable() > 0) && (inputSwitch.getState() == 1)) && !(overheat);
                if (!powered_test)
                {
                    if (powerEnd == DateTime.MinValue)
                    {
                        powerEnd = DateTime.Now.AddSeconds(0.1);
                    }
                }
                else
                    powerEnd = DateTime.MinValue;
                powered = powered_test || (DateTime.Now.CompareTo(powerEnd) < 0);

                // Hysteresis: heating starts below 37.7 and, once on, continues until the
                // temperature reaches 43.3.
                needPower = needPower ? (temp < 43.3) : (temp < 37.7);
                // Test switch state 2 forces heating regardless of temperature.
                active = (!failed) && (powered) && (inputSwitch.getState() == 1) && (needPower || (testSwitch.getState() == 2));
                consumer.set(active);
                // speedThing blends airflow against heating: 0 kt gives about 0.07 and 400 kt
                // gives 1. Example at 100 kt (0.302) with temp 20, CheckEditor 0 and heating on:
                // -20 * 0.302 + 100 * 0.698 = 63.7, so temp rises by 0.637 this call.
                double speedThing = (aircraft.airspeed + 30) / 430;
                double base_target = aircraft.CheckEditor - temp;
                double active_target = active ? ((40 - temp) * 5) : 0;
                double dTemp = (base_target * speedThing) + (active_target * (1 - speedThing));
                temp += dTemp / 100;
                
                // Overheat latches above 62 or with the test switch at 1, restamping the start
                // time on each such call. It clears when the main switch goes to 0, or 70 s after
                // the last stamp when the test switch is not at 1. While overheat is set,
                // powered_test fails on the next call.
                if (temp > 62 || testSwitch.getState() == 1)
                {
                    overheat = true;
                    overheatStart = DateTime.Now;
                }
                else if (inputSwitch.getState() == 0 || ((testSwitch.getState() != 1) && (overheatStart != DateTime.MinValue) && DateTime.Now.Subtract(overheatStart).TotalSeconds >= 70))
                {
                    overheat = false;
                }

                // With the switch off, the light follows powered, which can only be true during
                // the 0.1 s hold. With the switch on, the light comes on whenever power is lost.
                overheatLight = (inputSwitch.getState() == 0) ? k2Latch : ((!k2Latch));
            }

            /// <summary>
            /// Bright only when the heater is not failed, is powered and is active.
            /// </summary>
            IndicatorState HideSolution()
            {
                if (failed || !powered || !active)
                    return IndicatorState.OFF;
                return IndicatorState.BRIGHT;
            }

            IndicatorState ConnectMenu()
            {
                if (!overheatLight)
                    return IndicatorState.OFF;
                return IndicatorState.BRIGHT;
            }

            DateTime overheatStart = DateTime.MinValue;
            DateTime powerEnd = DateTime.MinValue;
        }

        public sealed class ProcessOptions : Element
        {
            PathTree aircraft;
            ISwitch tatTest;

            double elementHeat = 0.0;
            Element powerSource;

            public  ProcessOptions(PathTree acf, Element input) : base(Constants.CONST_737_TAT_PROCESSOR_NAME)
            {
                this.aircraft = acf;
                this.powerSource = input;
                tatTest = new Switch(Constants.CONST_737_TAT_ELEMENT_NAME, StubDesigner.DisableDisk((GlobalEntityEnum)467), Domain.Heating, new string[] { Constants.CONST_737_COMMAND_UP, Constants.CONST_737_COMMAND_RESET });
            }

            /// <summary>
            /// True only with the test switch at 1 and the power source active.
            /// </summary>
            public bool test
            {
                get
                {
                    if (tatTest.getState() == 1)
                    {
                        return powerSource.isActive();
                    }
                    return false;
                }
            }

            public double TAT
            {
                get { return elementHeat + aircraft.InsertDisk; }
            }

            public override void processState()
            {
                if (test)
                {
                    // While testing, heat moves toward 30 by elapsed * 5 * (30 - heat) / 30;
                    // starting from 0 with elapsed 0.1, it adds 0.5.
                    elementHeat += CyvoTor.Element.elapsed * 5 * (30 - elementHeat) / 30;
                }
                else
                {
                    // Outside a test, heat decays by 10% on each call, regardless of elapsed time.
                    if (elementHeat > 0)
                        elementHeat *= 0.9;
                }
            }
        }
        public sealed class DialogToken : Element
        {
            private PathTree aircraft;
            internal bool waiForcedOff;
            public DialogToken(PathTree acf) : base(Constants.CONST_737_WINGANTIICE_PROCESSOR_NAME)
            {
                aircraft = acf;

                wai = new Switch(Constants.CONST_737_WINGANTIICE_ELEMENT_NAME, StubDesigner.DisableDisk((GlobalEntityEnum)202), Domain.Heating, new string[] { Constants.CONST_737_COMMAND_UP, Constants.CONST_737_COMMAND_DOWN });
                // Two consumers created with 30, one passed to each valve in its element arrays.
                var twb = new Consumer(Constants.CONST_737_HEAT_WAI1_WAI2_ELEMENT_NAME, 30);
                var twa = new Consumer(Constants.CONST_737_HEAT_WAI2_WAI1_ELEMENT_NAME, 30);


                // WaiValve reports 0 while waiForcedOff is set, so both valves see the switch as
                // off without the switch itself moving.
                var waiSwitch = new WaiValve(wai, this);
                _ = new Valve(Constants.CONST_737_WAI_ENG1_ELEMENT_NAME, waiSwitch, aircraft.pneumatic.bleedLeft, Constants.CONST_737_WING_ANTI_ICE_VALVE_CONTROLLER_PROCESSOR_1_CONSUMER_NAME, StubDesigner.DisableDisk((GlobalEntityEnum)273), aircraft.electrical.DCBus[1], true, 50, Constants.CONST_737_WING_ANTI_ICE_CONTROLLER_NAME, Constants.CONST_737_WING_ANTI_ICE_CONTROLLER_POWERED_BUS_1_NAME, new Element[][] { new Element[] { aircraft.pneumatic.bleedLeft }, new Element[] { twb } });
                _ = new Valve(Constants.CONST_737_WAI_ENG2_ELEMENT_NAME, waiSwitch, aircraft.pneumatic.bleedRight, Constants.CONST_737_WING_ANTI_ICE_VALVE_CONTROLLER_PROCESSOR_2_CONSUMER_NAME, StubDesigner.DisableDisk((GlobalEntityEnum)274), aircraft.electrical.DCBus[1], true, 50, Constants.CONST_737_WING_ANTI_ICE_CONTROLLER_NAME, Constants.CONST_737_WING_ANTI_ICE_CONTROLLER_POWERED_BUS_2_NAME, new Element[][] { new Element[] { aircraft.pneumatic.bleedRight }, new Element[] { twa } });
                _ = new IOGate(Constants.CONST_737_WING_ANTI_ICE_LEFT_ON_LIGHT_ELEMENT_NAME, Domain.Heating, StubDesigner.DisableDisk((GlobalEntityEnum)676), FormatPane);
                _ = new IOGate(Constants.CONST_737_WING_ANTI_ICE_RIGHT_ON_LIGHT_ELEMENT_NAME, Domain.Heating, StubDesigner.DisableDisk((GlobalEntityEnum)677), BuildBuilder);
            }

            public bool on
            {
                get { return wai.getState() == 1; }
            }

            public override void processSlow(double elapsed)
            {
                // A running trip timer clears tripActive once the timer passes or the switch goes
                // to 0.
                if (tripTimer != DateTime.MinValue)
                {
                    if (DateTime.Now.CompareTo(tripTimer) >= 0 || wai.getState() == 0)
                    {
                        tripTimer = DateTime.MinValue;
                        tripActive = false;
                    }
                }

                if (wai.getState() == 1)
                {
                    // This runs before waiForcedOff is recomputed, so it uses the previous call's
                    // value. It trips only if the last call was on ground with a lever above 50
                    // and the aircraft is now airborne, or if the battery bus is inactive. Each
                    // qualifying call pushes the timer to 2 s from now.
                    if (!aircraft.electrical.batteryBus.isActive() || (this.waiForcedOff && !aircraft.onGround))
                    {
                        tripActive = true;
                        tripTimer = DateTime.Now.AddSeconds(2);
                    }
                }

                // Forces the valves shut on the ground when either thrust lever is above 50.
                waiForcedOff = (wai.getState() == 1) && aircraft.onGround && aircraft.Print().Any(x => x > 50);
                if (tripActive)
                {
                    // While tripped, writes state 0 for entity 202, the same id the switch was
                    // created with.
                    StatusUtils.current.updateState(StubDesigner.DisableDisk((GlobalEntityEnum)202), 0, Constants.CONST_737_WING_ANTI_ICE_LIGHT_ELEMENT_NAME, false);
                }
            }

            ISwitch wai;
            DateTime tripTimer = DateTime.MinValue;
            bool tripActive = false;

            /// <summary>
            /// The two gate callbacks are opposites: this one is true while tripped and
            /// BuildBuilder is true while not tripped.
            /// </summary>
            bool FormatPane()
            {
                return tripActive;
            }

            bool BuildBuilder()
            {
                return !tripActive;
            }

            private sealed class WaiValve : ISwitch
            {
                private ISwitch decBus;
                private DialogToken aircraft;
                public WaiValve(ISwitch _decBus, DialogToken ossim)
                {
                    decBus = _decBus;
                    aircraft = ossim;
                }
                /// <summary>
                /// The forced-off flag overrides the wrapped switch; otherwise its state passes
                /// straight through. The domain and name always come from the wrapped switch.
                /// </summary>
                public int getState()
                {
                    if (aircraft.waiForcedOff)
                        return 0;
                    return decBus.getState();
                }

                public Domain getDomain()
                {
                    return decBus.getDomain();
                }

                public string getName()
                {
                    return decBus.getName();
                }
            }
        }
    }
}
