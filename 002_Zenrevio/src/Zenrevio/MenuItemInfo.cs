/*
 * Simulates cabin pressurization as an ideal gas: the amount of air held in mol, in a fixed volume
 * at cabinTemp, gives cabinPressure, and cabinAltitude is derived from that. Each processSupply
 * step adds the packs' inflow and removes leak and valve outflow. It then bounds pressure between
 * ambient and a 9.1 psi differential, derives a clamped and smoothed vertical speed, and moves the
 * outflow valve either from the manual switch or from a phase-driven automatic controller.
 * processState picks the active controller from the mode selector and then calls DetachClient,
 * which updates the altitudes and cabin targets that scheduledAlt feeds back into processSupply.
 */
using CyvoTor;
using BeldaLor;
using ObdeTro;
using ValvaFen;
using System;
using System.Linq;
using System.Windows.Forms;

namespace ZenreVio
{
    sealed class MenuItemInfo : Element
    {
        /// <summary>
        /// State 0 is automatic, 1 forces the slave controller and 2 selects manual mode
        /// (activeController 3), as processState reads it.
        /// </summary>
        private ISwitch modeSelector;
        /// <summary>
        /// Only indexes 0 and 1 are read; their ConnectForm values are summed as inflow each step.
        /// </summary>
        private PathInfo[] packs;
        /// <summary>
        /// Fixed temperature in kelvin for the ideal-gas conversions; nothing here changes it.
        /// </summary>
        private int cabinTemp = 287;
        [DebugItem]
        private double outflowValve = 0;
        private double outflowValveOpening;
        [DebugItem]
        private double mol = 115792;
        private const double volume = 400.0;
        /// <summary>
        /// Cabin altitude at the end of the previous step, used to derive cabVSI.
        /// </summary>
        double prevCabAlt;
        [DebugItem]
        private double cabVSI;
        /// <summary>
        /// Moving average with weight 0.02 per step: a jump of cabVSI from 0 to 1000 reads 20 after
        /// one step.
        /// </summary>
        public double cabVSIDampened;
        [DebugItem]
        public double pressureDif;
        /// <summary>
        /// Ratio of ambient to cabin pressure: below 1 air leaks out, and its square scales the
        /// automatic valve command.
        /// </summary>
        private double P;
        /// <summary>
        /// Index 0 powers controller 1 and index 1 powers controller 2.
        /// </summary>
        private Element[] electricPower;
        /// <summary>
        /// The valve moves only while this is active, and its demand grows with the valve rate.
        /// </summary>
        private Element manualControlPower;
        private Audio pressureAudio;
        /// <summary>
        /// Set by PrintAction and cleared whenever cabinAltitudeAlert goes inactive, so a cancel
        /// lasts for one alert episode.
        /// </summary>
        private bool altitudeAlertSoundCancelled;
        [DebugItem]
        private int landAlt;
        [DebugItem]
        private int flightAlt;
        private int takeoffAlt;
        [DebugItem]
        private int landCabin;
        [DebugItem]
        private int flightCabin;
        /// <summary>
        /// Highest altitude since the last ground contact; null until the first airborne
        /// DetachClient call.
        /// </summary>
        int? maxAlt = null;
        [DebugItem]
        private int activeController;
        [DebugItem]
        int masterController;
        [DebugItem]
        int slaveController => masterController == 1 ? 2 : 1;
        bool offSchedDescent;
        bool flightAltReached;
        bool descendPhase;
        /// <summary>
        /// When set, the next processSupply equalizes pressure, zeroes the valve and clears
        /// controller failures through ProcessNetwork.
        /// </summary>
        [SDKBinding("reset_controller", "Resets the pressure controller", isWriteOnly = true, 
            feature = typeof(DockingPaneOptions))]
        public bool resetController
        {
            get; set;
        }
        /// <summary>
        /// One pascal in psi; 9.1 psi is about 62,742 Pa.
        /// </summary>
        private const double pascalToPSI = 0.000145037738;

        /// <summary>
        /// processSupply moves Ground to Takeoff to Climb, then to Cruise or Descend, and back to
        /// Ground on touchdown or when takeoff conditions lapse.
        /// </summary>
        enum controlerPhaseEnum
        {
            Ground, Takeoff, Climb, Cruise, Descend, Landing
        }
        private controlerPhaseEnum controlerPhase;

        private Condition cabinAltitudeAlert;
        private Failure passsengerOxygenDeployed;
        private Failure pressureLossHigh;
        private Failure pressureLossLow;
        private Failure controller1Failure;
        private Failure controller2Failure;
        [DebugItem]
        internal bool controller1Available => electricPower[0].isActive() ? !controller1Failure.failed: false;
        [DebugItem]
        internal bool controller2Available => electricPower[1].isActive() ? !controller2Failure.failed : false;
        internal bool displayDashed => activeControllerFail || !(controller1Available || controller2Available);
        /// <summary>
        /// True when controller 1 is active but unavailable, or controller 2 is active but
        /// unavailable; manual mode never counts as failed.
        /// </summary>
        internal bool activeControllerFail => !(controller1Available || activeController != 1) || !controller2Available && activeController == 2;
        internal bool masterControllerFail => !controller1Available && masterController == 1 || (!controller2Available && masterController == 2);
        internal bool slaveControllerFail => !controller1Available && slaveController == 1 || (!controller2Available && slaveController == 2);
        /// <summary>
        /// In manual mode, state 1 drives outflowValve up at rate 5 and state 2 drives it down at
        /// rate 5.
        /// </summary>
        private ISwitch outflowValveSwitch;
        private ISwitch altHornCutout;
        internal AnalogElement fltAltElement;
        internal AnalogElement landAltElement;

        /// <summary>
        /// Clears both controller failures, makes the master active again, and opens a one-second
        /// window during which SelectDatabase blinks.
        /// </summary>
        public void ProcessNetwork()
        {
            if (controller1Failure.failed)
                controller1Failure.reset();
            if (controller2Failure.failed)
                controller2Failure.reset();
            activeController = masterController;
            bootTime = DateTime.Now.AddSeconds(1.0);
        }
        private System.DateTime bootTime;

        /// <summary>
        /// Adds 500 times the second argument to the first: 3 and 2 give 1003.
        /// </summary>
        private int CheckBitmap(int timeSinceLastMaintenance, int timeSinceLastMaintenance2)
        {
            timeSinceLastMaintenance += 500 * timeSinceLastMaintenance2;
            return timeSinceLastMaintenance;
        }
        /// <summary>
        /// Adds 50 times the second argument to the first: 3 and 2 give 103.
        /// </summary>
        private int ToggleComponent(int timeSinceLastMaintenance, int timeSinceLastMaintenance2)
        {
            timeSinceLastMaintenance += 50 * timeSinceLastMaintenance2;
            return timeSinceLastMaintenance;
        }

        /// <summary>
        /// Valve travel 0..1 expressed as 0..100.
        /// </summary>
        public double outflowValvePercentage
        {
            get
            {
                return outflowValve * 100;
            }
        }

        [DebugItem]
        private double cabinPressure
        {
            get
            {
                // Ideal gas law p = nRT/V with R = 8.314472.
                return mol * 8.314472 * cabinTemp / volume;
            }
            set
            {
                // Because writing pressure rewrites mol, every clamp on cabinPressure is really a
                // clamp on mol.
                this.mol = value * volume / (8.314472 * cabinTemp);
            }
        }

        [DebugItem]
        public double cabinAltitude
        {
            get
            {
                // Standard-atmosphere pressure altitude in feet: 101325 Pa gives 0, and 75,000 Pa
                // gives roughly 8,100.
                return (1 - Math.Pow(cabinPressure / 101325, 0.190284)) * 145366.45;
            }
        }

        /// <summary>
        /// The cabin target is takeoffAlt - 300 during an off-schedule descent, otherwise
        /// flightCabin before the descent and landCabin once descending.
        /// </summary>
        int scheduledAlt => offSchedDescent ? takeoffAlt - 300 : !descendPhase ? flightCabin : landCabin;

        
        public override void processSupply()
        {
            if(resetController)
            {
                cabinPressure = 101325 - PathTree.EditClient.altitude;
                if (PathTree.EditClient.onGround)
                {
                    controlerPhase = controlerPhaseEnum.Ground;
                    resetController = false;
                }
                // Above 10000 the controller resumes in Cruise; in the air below that, the
                // previous phase is kept.
                if(PathTree.EditClient.altitude > 10000)
                    controlerPhase = controlerPhaseEnum.Cruise;
                outflowValve = 0;
                ProcessNetwork();
                resetController = false;
            }
            double elapsed = Element.elapsed;
            // Outside pressure, floored at 15000 so P cannot drop below 15000 over the cabin
            // pressure.
            double ambient = Math.Max(PathTree.EditClient.RebuildDockingPane, 15000.0);
            // The high-loss failure adds 5e-3; the low one adds 2e-4 only when the high one is not
            // set.
            double leakFactor = pressureLossHigh.failed ? 5e-3 : pressureLossLow.failed ? 2e-4 : 0.0;
            // A fully open valve adds 0.01 to the constant 0.2e-3 and any failure term.
            double leakArea = 0.2e-3 + leakFactor + outflowValveOpening * 1e-2;
            // Pack values times elapsed, turned into moles with 1000/28.97, the molar mass of air
            // in grams.
            double airSources = (packs[0].ConnectForm() + packs[1].ConnectForm()) * elapsed * 1000 / 28.97;
            if (!double.IsNaN(airSources))
                this.mol += airSources;
            // NaN falls back to 1, which means no outflow this step.
            this.P = ambient / cabinPressure;
            if (double.IsNaN(P))
                P = 1;


            cabVSI = 0;
            double consumption = 0;
            // Orifice outflow is computed only while outside pressure is below cabin pressure.
            if (P < 1 && P!=0)
            {
                double rho = 57.94 / (8.3145 * cabinTemp);
                // With gamma 1.4 this is 3.5.
                const double ff = 1.4 / (1.4 - 1);
                // Zero at P = 1 and P = 0 and positive between them, so the outflow vanishes at
                // both ends.
                double under = Math.Pow(P, 2.0 / 1.4) - Math.Pow(P, 2.4 / 1.4);
                // This step's mass, turned into moles below with the same 1000/28.97 factor as the
                // inflow.
                double bar = 0.61 * leakArea * cabinPressure * Math.Sqrt(rho * ff * under) * elapsed;
                consumption = 1000 * bar / 28.97;
            }
            if (!double.IsNaN(consumption))
                this.mol -= consumption;

            // Stops an outflow overshoot from leaving the cabin below outside pressure.
            if (cabinPressure < ambient)
                cabinPressure = ambient;
            pressureDif = pascalToPSI * (cabinPressure - PathTree.EditClient.RebuildDockingPane);
            // Removes the excess over 9.1 psi in pascals: at 9.5 psi it removes 0.4/pascalToPSI,
            // about 2758 Pa, while pressureDif keeps reading 9.5 until the next step.
            if (pressureDif > 9.1)
            {
                double diff = (pressureDif - 9.1) / pascalToPSI;
                cabinPressure -= diff;
            }

            //set vsi
            var vsi = 60.0 * (cabinAltitude - prevCabAlt) / elapsed;
            // Clamping happens before the NaN test because NaN fails both comparisons; a zero
            // elapsed gives NaN only if altitude is unchanged, and otherwise an infinity that the
            // clamp turns into 4000.
            if (vsi > 4000)
                vsi = 4000;
            else if (vsi < -4000)
                vsi = -4000;
            if (double.IsNaN(vsi))
                vsi = 0;
            cabVSI = vsi;
            cabVSIDampened = 0.02 * cabVSI + 0.98 * cabVSIDampened;
            // Stored after all pressure changes, so the next step measures from this step's final
            // value.
            prevCabAlt = cabinAltitude;

			// Valve rate in percent per elapsed unit, where positive opens; it stays 0 without
			// power or with activeController 0.
			double position = 0;
			if (manualControlPower.isActive()) 
			{
                if(activeController == 3)
                {
                    if (outflowValveSwitch.getState() != 0) 
                    {
                        if (outflowValveSwitch.getState() == 1)
                            position = 5;
                        else if (outflowValveSwitch.getState() == 2)
                            position = -5;
                    }
                }
                else if (activeController != 0)
                {
                    int? cabVSLimit = null;
                    double? altTarget = null;

                    // If either of the first two entries is set, Ground does not arm Takeoff and
                    // Takeoff drops back to Ground.
                    var gears = PathTree.EditClient.RemoveToolbox();
                    bool worng = gears[0] || gears[1];
                    switch (controlerPhase)
                    {
                        // On the ground the valve drives open at the manual rate, and Takeoff arms
                        // only when every PublishConfig value exceeds 60 and every CloneAssistant
                        // value exceeds 89.
                        case controlerPhaseEnum.Ground:
                            position = 5;
                            if(!worng)
                                if(PathTree.EditClient.PublishConfig().All(parentVersion => parentVersion > 60))
                                    if(PathTree.EditClient.CloneAssistant().All(parentVersion => parentVersion > 89))
                                        controlerPhase = controlerPhaseEnum.Takeoff;
                            break;
                        // The cabin is held 180 below aircraft altitude at up to 350. Liftoff sets
                        // Climb, but the Ground fallback below runs afterwards and overrides it
                        // when worng is set or a value drops under 40 or 70.
                        case controlerPhaseEnum.Takeoff:
                            cabVSLimit = 350;
                            altTarget = PathTree.EditClient.altitude - 180;
                            if (!PathTree.EditClient.onGround)
                                controlerPhase = controlerPhaseEnum.Climb;
                            if(!worng)
                            {
                                if (!PathTree.EditClient.PublishConfig().Any(parentVersion => parentVersion < 40))
                                    if (!PathTree.EditClient.CloneAssistant().Any(parentVersion => parentVersion < 70))
                                        break;
                            }
                            controlerPhase = controlerPhaseEnum.Ground;
                            break;
                        case controlerPhaseEnum.Climb:
                        case controlerPhaseEnum.Cruise:
                        case controlerPhaseEnum.Descend:
                            // The later assignments win: on the ground beats Descend, which beats
                            // Cruise.
                            cabVSLimit = descendPhase ? 350 : 600;
                            if (PathTree.EditClient.fire.hasCargoFire)
                                cabVSLimit = 750;
                            altTarget = scheduledAlt;
                            if (flightAltReached)
                                controlerPhase = controlerPhaseEnum.Cruise;
                            if (descendPhase)
                                controlerPhase = controlerPhaseEnum.Descend;
                            if (PathTree.EditClient.onGround)
                                controlerPhase = controlerPhaseEnum.Ground;
                            break;
                    }

                    if (altTarget != null)
                    {
                        if (cabVSLimit != null)
                        {
                            int cabVStarget = 0;
                            // Any cabin below the target gets 750, because that test comes first;
                            // the 100 band only stops cabins above it. Example: cabin 2000 above
                            // target while descending gives -750, clipped to -350.
                            if (cabinAltitude < altTarget)
                                cabVStarget = 750;//increase altitude
                            else if (Math.Abs(altTarget.Value - cabinAltitude) < 100)
                                cabVStarget = 0;//stop valve adjustments				
                            else if (cabinAltitude > altTarget)
                                cabVStarget = -750;//decrease altitude
                            if (cabVStarget > cabVSLimit)
                                cabVStarget = cabVSLimit.Value;
                            else if (cabVStarget < -cabVSLimit)
                                cabVStarget = -cabVSLimit.Value;

                            // The speed error over 100, scaled by P squared: target 350, cabVSI
                            // 150 and P 0.5 give 200 * 0.25 / 100 = 0.5.
                            var pressureFactor = P * P;
                            position = (cabVStarget - cabVSI) * pressureFactor / 100;
                        }
                    }
                }
			}


            if (position > 20)
                position = 20;
			if (position < -20)
				position = -20;
			if (double.IsNaN (position))
				position = 0;
			// If the step would reach or pass either end, position becomes 0, so the stored valve
			// value and the power demand are left untouched.
			double tr = outflowValve + elapsed * position / 100;
			if (tr > 1) {
				position = 0;
				tr = 1;
			} else if (tr <= 0) {
				position = 0;
				tr = 0;
			}
			if (position != 0) {
				outflowValve = tr;
                // Effective opening is 1 - cos(90 degrees times travel): half travel gives about
                // 0.29.
                outflowValveOpening = 1 - Math.Sin((90 + outflowValve * 90) * Math.PI / 180);
				manualControlPower.incDemand(Math.Abs(position));
			}

            // Above 15800 in automatic mode the active automatic controller is failed, after which
            // processState can hand over to the other one.
            if (cabinAltitude > 15800)
            {
                if (modeSelector.getState() == 0)
                {
                    if (activeController == 1)
                    {
                        if (!controller1Failure.failed)
                            controller1Failure.softwareTrigger();
                    }
                    if (activeController == 2)
                    {
                        if (!controller2Failure.failed)
                            controller2Failure.softwareTrigger();
                    }
                }
            }

            // Triggered only if not already set.
            if (cabinAltitude >= 14000)
            {
                if (!passsengerOxygenDeployed.failed)
                    passsengerOxygenDeployed.softwareTrigger();
            }

            if (cabinAltitudeAlert.isACtive() == false)
                altitudeAlertSoundCancelled = false;
            // Publishes cabin pressure in pascals as this element's supply.
            incSupply(cabinPressure);
        }

        public void DetachClient()
        {
            var fms = PathTree.EditClient.navigation.fms.UnregisterPackage();
            int alt = (int)PathTree.EditClient.altitude;
            // Altitude corrected with the FMS effective QNH setting.
            int qnhAlt = (int)Math.Round(fms.indicatedAlt(alt, PathTree.EditClient.FreeComponent, fms.effectiveQNHMillibar()));

            // On the ground, takeoff altitude and flight flags reset; offSchedDescent is cleared
            // by processState instead.
            if(PathTree.EditClient.onGround)
            {
                this.takeoffAlt = qnhAlt;
                this.maxAlt = null;
                this.flightAltReached = false;
                this.descendPhase = false;
            }
            else
            {
                if(!maxAlt.HasValue || alt > maxAlt.Value)
                {
                    maxAlt = alt;
                }
                // flightAlt here still holds last step's value, because it is reloaded further
                // down.
                if(qnhAlt >= flightAlt - 300)
                    flightAltReached = true;
                // A drop of more than 1000 below maxAlt counts as off-schedule if flight altitude
                // was never reached, and as the normal descent otherwise.
                bool offScreenPublish = alt < maxAlt - 1000 && !flightAltReached;
                if(offScreenPublish)
                {
                    offSchedDescent = true;
                }
                else if(alt < maxAlt - 1000)
                {
                    descendPhase = true;
                }
            }

            landAlt = landAltElement.getValue();
            flightAlt = fltAltElement.getValue();
            // With no selected flight altitude, the current altitude is used and the cabin target
            // is half of it, bounded to 0..8000: 12000 gives 6000 and 20000 gives 8000.
            if (flightAlt == 0)
            {
                int calcCab = (int)(qnhAlt * 0.5);
                this.flightAlt = qnhAlt;
                this.flightCabin = calcCab < 0 ? 0 : calcCab > 8000 ? 8000 : calcCab;
            }
            else
                this.flightCabin = OrderResource(flightAlt);
            this.landCabin = OrderResource(landAlt);

        }
        /// <summary>
        /// Cabin schedule: under 16000 gives 0 and over 41000 gives 8000; between them it is 2000
        /// plus 24 per 100 ft above 16000, so 30000 gives 5360.
        /// </summary>
        int OrderResource(double timeSinceLastMaintenance)
        {
            timeSinceLastMaintenance /= 100;
            if (timeSinceLastMaintenance < 160)
                return 0;
            else if(timeSinceLastMaintenance > 410)
                return 8000;
            return (int)Math.Round(2000 + 24 * (timeSinceLastMaintenance - 160));
        }

        public override void processState()
        {
            
            switch (modeSelector.getState())
            {
                case 1://backup sel
                    activeController = slaveController;
                    break;
                case 2://man
                    activeController = 3;
                    break;
                // The active controller changes only when the master fails and the slave is
                // healthy; it returns to the master only through ProcessNetwork.
                default:
                    if (masterControllerFail)
                        if (!slaveControllerFail)
                            activeController = slaveController;
                    break;
            }
           
            if(offSchedDescent)
            {
                // Ends once OrderReference reaches flightAlt, on the ground, or in manual mode.
                if(PathTree.EditClient.OrderReference() >= flightAlt || PathTree.EditClient.onGround || activeController == 3 || modeSelector.getState() == 2)
                    offSchedDescent = false;
            }

          
            DetachClient();
        }
        

        /// <summary>
        /// Cabin schedule change over time: from 30000 to 20000 over 10 gives (5360 - 2960) / 10 =
        /// 240.
        /// </summary>
        public double NavigateDatabase(int altStart, int altEnd, double time)
        {
            return (OrderResource(altStart) - OrderResource(altEnd)) / time;
        }

        bool ExtractStream()
        {
            return cabinAltitudeAlert.isACtive() && !altitudeAlertSoundCancelled;
        }
        bool BatchBuildActivity()
        {
            return pressureLossHigh.failed;
        }
        bool AllocateProject()
        {
            return pressureLossLow.failed;
        }

        double ClearSolution()
        {
            return cabinAltitude / 1000;
        }
        double RemoveToolbar()
        {
            return Math.Round(cabVSIDampened);
        }
        double JoinTemplate()
        {
            return outflowValve * 100;
        }
        double HideDeployment()
        {
            return pressureDif;
        }


        /// <summary>
        /// Only a change to 0 resets the controllers.
        /// </summary>
        void ChangeAction(int oldValue, int newValue)
        {
            if (oldValue == newValue)
                return;
            if (newValue == 0)
                ProcessNetwork();
        }

        IndicatorState FreeTreeNode()
        {
            if(activeController == 3)
                return IndicatorState.BLINKING;
            return IndicatorState.OFF;
        }
        IndicatorState SelectDatabase()
        {
            if (QueueEditor.DisableDisk(bootTime, System.DateTime.MinValue))//a reset of the pressure controller was requested
            {
                if (DateTime.Now.CompareTo(bootTime) < 0)//and the reset time is still pending 
                    return IndicatorState.BLINKING;
            }
            // After the window has passed, bootTime returns to MinValue, so later calls go
            // straight to the failure test.
            bootTime = DateTime.MinValue;
            // Blinks when the controller that the mode relies on has failed, or when both have; in
            // manual mode only the second case applies.
            if(!(modeSelector.getState() == 0 && masterControllerFail) && !(modeSelector.getState() == 1 && slaveControllerFail) && !(masterControllerFail && slaveControllerFail))
                return IndicatorState.OFF;
            return IndicatorState.BLINKING;
        }
        /// <summary>
        /// Lit whenever the slave is running and healthy, whether it was chosen or took over after
        /// a failure.
        /// </summary>
        IndicatorState FindAssistant()
        {
            if (activeController == slaveController && !slaveControllerFail)
                return IndicatorState.BLINKING;
            return IndicatorState.OFF;
        }
        IndicatorState FreePackage()
        {
            bool cond1 = offSchedDescent && this.modeSelector.getState() != 2;
            if (cond1)
                return IndicatorState.BLINKING;
            return IndicatorState.OFF;
        }
        bool UnregisterEditor()
        {
            return this.displayDashed;
        }
        void PrintAction(int oldValue, int newValue)
        {
            altitudeAlertSoundCancelled = true;
        }

        IndicatorState BuildDockingPane()
        {
            if (passsengerOxygenDeployed.failed)
                return IndicatorState.BLINKING;
            else
                return IndicatorState.OFF;
        }
        bool ClonePane()
        {
            return passsengerOxygenDeployed.failed;
        }
        /// <summary>
        /// Only value 1 deploys oxygen, and no value clears it.
        /// </summary>
        void ViewIcon(int oldValue, int newValue)
        {
            if (newValue != 1)
                return;
            if (!passsengerOxygenDeployed.failed)
                passsengerOxygenDeployed.softwareTrigger();
        }
        bool PublishComponent()
        {
            return this.cabinAltitude > 10000;
        }

        IndicatorState ToggleOptions()
        {
            if (cabinAltitudeAlert.isACtive())
                return IndicatorState.BLINKING;
            else
                return IndicatorState.OFF;
        }
        IndicatorState ProcessPciture()
        {
            if (this.cabinAltitudeAlert.isACtive())
                return IndicatorState.BLINKING;
            else
                return IndicatorState.OFF;
        }

        /// <summary>
        /// Returns the landing altitude and sets the out value to 1.
        /// </summary>
        double AllocateRegistry(out int timeSinceLastMaintenance)
        {
            timeSinceLastMaintenance = 1;
            return landAlt;
        }
        double CopyPane(out int timeSinceLastMaintenance)
        {
            timeSinceLastMaintenance = 1;
            return flightAlt;
        }
    }
}
