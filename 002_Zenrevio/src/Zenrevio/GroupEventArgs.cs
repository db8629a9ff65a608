/*
 * Simulates a start, run and stop cycle driven by processState on each pass. Checks on the
 * switches, failure, fire and starter power choose starting or stopping. rpm then follows a
 * calibrated start curve or decays, and ready latches above 95 rpm. While ready, processSupply
 * feeds electric output and, depending on pneumatic state, bleed air. processDemand draws starter
 * current while starting, and processSlow burns fuel and forces a stop when the draw fails. EGT is
 * smoothed toward the target that getEGT returns.
 */
using System;
using System.Linq;
using BeldaLor;
using CyvoTor;

namespace ZenreVio
{
    sealed class GroupEventArgs : Element, IElectricElement
    {
        Element acSource;
        Element dcSource;
        Element electricOutput;
        Element bleedAir;
        Switch apuSwitch;
        Switch batterySwitch;
        Indicator lowOilPressureIndicator;
        Failure apuFailure;
        double rpm;
        double _egt;
        public double egt => _egt;
        double volts;
        double amps;
        Calibrator apuStartCycleRPM;
        internal Boolean starting;
        internal Boolean stopping;
        internal Boolean ready;
        double startingElapsedTime;
        Calibrator EGTTable;
        public Editor bite { get; private set; }
        enum BleedModeEnum
        {
            None = 0, Pressurize = 1, engineStart = 2, packs = 3
        }
        /// <summary>
        /// The checks run in priority order: a ground starter switch wins over packs. None needs
        /// every flag from RemoveLine to be true, which an empty sequence also satisfies, and
        /// Pressurize is the fallback.
        /// </summary>
        BleedModeEnum bleedMode
        {
            get
            {
                FunctionDictionary p = PathTree.EditClient.pneumatic;
                if (p.starters[0].starterSwitchGround || p.starters[1].starterSwitchGround && p.isolationValveOpen)
                    return BleedModeEnum.engineStart;
                if (PathTree.EditClient.pneumatic.ShowTreeNode())
                    return BleedModeEnum.packs;
                if (PathTree.EditClient.RemoveLine().All((flag) => flag))
                    return BleedModeEnum.None;
                return BleedModeEnum.Pressurize;
            }
        }
        /// <summary>
        /// Low oil pressure comes from rpm alone, so it holds below 30, including at rest at 0.
        /// </summary>
        bool lowOilPressure => rpm < 30;
        public override void processDemand()
        {
            // Starter load applies only below 60 rpm: 50 on the AC source when it is active,
            // otherwise 390 on the DC source.
            if (starting && rpm < 60)
                if (acSource.isActive())
                    acSource.incDemand(50);
                else
                    dcSource.incDemand(390);
        }
        /// <summary>
        /// Does nothing when already failed.
        /// </summary>
        public void DisablePane()
        {
            if (!this.failed)
                apuFailure.softwareTrigger();
        }
        public override void processSupply()
        {
            if (isActive())
            {
                // Output capacity drops from 700 to 515 at or above altitude 32000.
                electricOutput.incSupply(PathTree.EditClient.altitude < 32000 ? 700 : 515);
                electricOutput.incSuppliers();
                BleedModeEnum b = bleedMode;
                if (b != BleedModeEnum.None)
                {
                    // Pressurize supplies 10; engine start and packs supply 40.
                    bleedAir.incSupply(b == BleedModeEnum.Pressurize ? 10 : 40);
                    bleedAir.incSuppliers();
                }
            }
        }
        /// <summary>
        /// The target is 0 below 20 rpm, the calibrator curve while starting, and otherwise 355
        /// plus load and bleed terms. For example, output flow 450 and bleed flow 20 give 355 +
        /// 20*0.5 + 240 - 200*0.5 = 505.
        /// </summary>
        double getEGT()
        {
            if (rpm < 20)
                return 0;
            if (starting)
            {
                if (rpm < 20)
                    return 0;
                return ((SimpleCalibrator)EGTTable).convert(rpm);
            }
            double egt = 355;
            double loadFactor = electricOutput.getFlow() / 900;
            double bleedFactor = bleedAir.getFlow() / 40;
            egt += 20 * loadFactor;
            if (bleedFactor > 0)
                egt += 240 - 200 * bleedFactor;
            return egt;
        }
        bool starterPowerOk => acSource.isActive() || dcSource.isActive();
        /// <summary>
        /// Jumps straight to running at 100 rpm with EGT set directly to its target, skipping the
        /// start cycle and the smoothing.
        /// </summary>
        public void LoadPath()
        {
            rpm = 100;
            starting = stopping = false;
            ready = true;
            _egt = getEGT();
        }
        public override void processState()
        {
            // A start needs the switch at 2, battery at 1, not ready or already starting, no
            // failure or fire, and starter power on either source.
            if (apuSwitch.getState() == 2 && !ready && !starting && batterySwitch.getState() == 1 && !this.failed && !PathTree.EditClient.fire.fireAPU && starterPowerOk)
            {
                stopping = false;
                starting = true;
            }
            else if (apuSwitch.getState() == 0 || batterySwitch.getState() == 0 || this.failed || PathTree.EditClient.fire.fireAPU || !starterPowerOk && starting)
            {
                // Because && binds tighter than ||, lost starter power stops the cycle only during
                // a start, while switches, failure or fire stop it in any phase.
                starting = false;
                stopping = true;
            }
            // rpm decays 3 per unit of elapsed; for example, elapsed 0.5 drops it by 1.5.
            double stoppingFactor = Element.elapsed * 3;
            if (starting)
            {
                stopping = false;
                startingElapsedTime += Element.elapsed;
                // rpm is read from the curve at the total start time, not stepped from the
                // previous rpm.
                rpm = ((SimpleCalibrator)apuStartCycleRPM).convert(startingElapsedTime);
                // ready latches once rpm passes 95, before the curve reaches 100, so isActive and
                // supply begin then.
                if (!ready && rpm > 95)
                    ready = true;
                if (rpm >= 100)
                {
                    rpm = 100;
                    starting = false;
                }
                // Resetting the timer makes the next start begin the curve at zero.
                if (!starting)
                    startingElapsedTime = 0;
            }
            else if (stopping)
            {
                rpm -= stoppingFactor;
                ready = false;
                starting = false;
                if (rpm <= 0)
                {
                    rpm = 0;
                    stopping = false;
                }
            }
            double c = getEGT();
            // Exponential smoothing: with elapsed 0.1, alpha is 0.05, so EGT moves 5% of the way
            // toward the target on each pass.
            double alpha = Element.elapsed / 2;
            _egt = _egt * (1 - alpha) + c * alpha;
            volts = ready ? 120 : 0;
            amps = electricOutput.demand;
        }
        public override void processSlow(Double elapsed)
        {
            // The draw is elapsed*225/3600 lb, so elapsed 16 draws 1 lb.
            if (starting || ready)
                if (!PathTree.EditClient.fuel.DeployStub(Weight.fromlbs(elapsed * 225 / 3600)))
                {
                    stopping = true;
                    starting = false;
                }
        }
        public string ReduceNetwork()
        {
            // Starting and stopping take precedence over ready in the status text.
            if (starting)
                return "Starting";
            else if (stopping)
                return "Stopping";
            if (!ready)
                return "Off";
            return "Running";
        }
        /// <summary>
        /// Active means ready, which is already true above 95 rpm during a start.
        /// </summary>
        public override bool isActive()
        {
            return ready;
        }
        public Element HidePane()
        {
            return bleedAir;
        }
        public Double TestPane()
        {
            return rpm;
        }
        public double voltage()
        {
            return volts;
        }
        public double ampere()
        {
            return amps;
        }
        CyvoTor.IndicatorState lowOilPressureIndicatorState()
        {
            // Lit only when the switch is not at 0 and rpm is below 30.
            if (apuSwitch.getState() == 0 || !lowOilPressure)
                return CyvoTor.IndicatorState.OFF;
            return CyvoTor.IndicatorState.BRIGHT;
        }
        CyvoTor.IndicatorState maintenanceIndicatorState()
        {
            if (!this.failed)
                return CyvoTor.IndicatorState.OFF;
            return CyvoTor.IndicatorState.BRIGHT;
        }
        CyvoTor.IndicatorState availableIndicatorState()
        {
            if (!this.failed)
                return CyvoTor.IndicatorState.OFF;
            return CyvoTor.IndicatorState.BRIGHT;
        }
        double egtValue()
        {
            return _egt;
        }
        bool isStarting()
        {
            return starting;
        }
        bool isRunning()
        {
            return isActive();
        }
        bool isStopping()
        {
            return stopping;
        }
    }
}
