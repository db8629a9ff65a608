/*
 * Models an electrically driven hydraulic pump, adding a heat model to the switch and low-pressure
 * logic it inherits. The pump is demanded only when its switch is at 1 and its power source is
 * active. Its output is 2700 times an efficiency that processSlow redraws while the partial
 * failure lasts. processState tracks whether it runs, heats it while the output element is active,
 * cools it toward a fuel temperature in step with the coolant tank's fill, and latches the
 * overheat light with hysteresis.
 */
using BeldaLor;
using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class ConfigEditor : IconConverter
    {
        private Element powerSource;
        private Element output;
        private Indicator overheatIndicator;
        private ResettableItem overheatFailure;
        private Failure partialFailure;
        private Failure totalFailure;
        private double ovhtTempLatch;
        private double ovhtTempUnlatch;
        private int side;
        private int coolantTank;
        private bool isOverheat;
        private bool running;

        /// <summary>
        /// The pump on its hydraulic system: its switch and low-pressure light (the base), the
        /// power it runs on, the element whose activity heats it, its overheat light, latch and
        /// unlatch temperatures and the fuel tank that cools it. The total failure is one of its
        /// failures (it stops the pump); the partial one only lowers its efficiency.
        /// </summary>
        public ConfigEditor(string name, GlobalEntityEnum switchEntity, GlobalEntityEnum lightEntity, GlobalEntityEnum overheatEntity, Element system, int pumpSide, Element dimSector, Element powerSource, Element output, double ovhtTempLatch, double ovhtTempUnlatch, int coolantTank)
            : base(name, switchEntity, lightEntity, system, pumpSide, dimSector)
        {
            side = pumpSide;
            this.powerSource = powerSource;
            this.output = output;
            this.ovhtTempLatch = ovhtTempLatch;
            this.ovhtTempUnlatch = ovhtTempUnlatch;
            this.coolantTank = coolantTank;
            // Starts at full efficiency, so CloseView yields 2700 before processSlow first runs.
            pumpEfficiency = 1.0;
            overheatIndicator = new Indicator(name + " overheat", null, StubDesigner.DisableDisk(overheatEntity), Domain.Hydraulic, dimSector, new Indicator.calculateState(OverheatState));
            // The resettable item reads the latch through IsOverheated and resets it through
            // ResetOverheat, which lowers the temperature rather than touching the latch.
            overheatFailure = new ResettableItem(name + " overheat", IsOverheated, ResetOverheat);
            partialFailure = new Failure(name + " partial", FailDomainEnum.Hydraulic);
            totalFailure = new Failure(name + " total", FailDomainEnum.Hydraulic);
            addFailure(totalFailure);
        }

        [DebugItem]
        public double _pressure
        {
            get { return CloseView(); }
        }

        /// <summary>
        /// With this override the low-pressure light is never suppressed: LowPressureState lights
        /// whenever the low-pressure latch is set.
        /// </summary>
        protected override bool IncreaseQueue()
        {
            return false;
        }

        protected override bool ProcessDirectory()
        {
            return base.ProcessDirectory() && powerSource.isActive();
        }

        public override void processDemand()
        {
            base.processDemand();
            if (ProcessDirectory())
            {
                // Loads the power source by 9.0 only while the pump is demanded, that is, with the
                // switch at 1 and power active.
                powerSource.incDemand(9.0);
            }
        }

        protected override double CloseView()
        {
            if (!powerSource.isActive() || !ProcessDirectory() || base.failed)
            {
                return 0.0;
            }
            // Example: a partial failure drawing 40 gives efficiency 0.4 and 1080 here, which is
            // below the base class's 1300 threshold, so the low-pressure latch sets.
            return 2700.0 * pumpEfficiency;
        }

        [DebugItem]
        public double temp { get; set; }

        [DebugItem]
        public double pumpEfficiency;
        [DebugItem]
        public double coolantPercentage { get; set; }

        public override void processSlow(double elapsed)
        {
            base.processSlow(elapsed);
            // Redrawn on every slow tick, so efficiency jumps around while the partial failure
            // lasts and returns to 1.0 once it clears.
            this.pumpEfficiency = ((this.partialFailure != null && this.partialFailure.failed) ? ((double)PathTree.parentVersion.Next(10, 80) / 100.0) : 1.0);
        }

        public override void processState()
        {
            base.processState();
            if (!this.running && this.powerSource.isActive() && inputSwitch.getState() == 1 && !base.failed)
            {
                this.running = true;
                // A one-time jump of 15 degrees on each start; it comes again only after the pump
                // has stopped and restarted.
                this.temp += 15.0;
            }
            if (this.running && (!this.powerSource.isActive() || inputSwitch.getState() == 0 || base.failed))
            {
                this.running = false;
            }
            // Dividing by efficiency makes a degraded pump heat faster: 0.05 at full efficiency,
            // 0.125 at 0.4.
            double pressPump = 0.05 / this.pumpEfficiency;
            double heatFlowDelta = this.output.isActive() ? (9.0 * pressPump * 115.0 * elapsed) : 0.0;
            // Oil mass takes a percentage from PathTree.EditClient that depends on the side: 25.8
            // for side 0 and 40.6 otherwise, both scaled by 0.88.
            double oilMass = 0.88 * ((double)this.side == 0 ? (25.8 * (double)PathTree.EditClient.TestTreeNode / 100.0) : (40.6 * (double)PathTree.EditClient.TestPartition / 100.0));
            double wattPerDegK = 1.8;
            double heatingDegC = heatFlowDelta / oilMass * wattPerDegK;
            double coolantMass = PathTree.EditClient.ResolveMethod(this.coolantTank).kg;
            double fuelTemp = (PathTree.EditClient.fuel.temperature + PathTree.EditClient.InsertDisk) / 2.0;
            // Cooling follows the gap to fuelTemp, so it becomes warming when the pump is colder
            // than the fuel.
            double coolingDegC = (this.temp - fuelTemp) * elapsed / oilMass * wattPerDegK;
            // The coolant fraction saturates at 760 kg: 380 kg gives 0.5 and halves the cooling.
            if (coolantMass < 760.0)
            {
                this.coolantPercentage = coolantMass / 760.0;
            }
            else
            {
                this.coolantPercentage = 1.0;
            }
            // The latch is judged on the temperature before this tick's heating and cooling.
            // Between the unlatch and latch temperatures the state holds.
            if (this.temp > this.ovhtTempLatch && !this.isOverheat)
            {
                this.isOverheat = true;
            }
            if (this.isOverheat && this.temp < this.ovhtTempUnlatch)
            {
                this.isOverheat = false;
            }
            if (this.running && this.temp <= 200.0)
            {
                this.temp += heatingDegC;
            }
            this.temp -= this.coolantPercentage * coolingDegC;
            // Past 200 degrees the total failure registered in the constructor fires, once, since
            // an already failed one is skipped.
            if (this.totalFailure != null && !this.totalFailure.failed && this.temp > 200.0)
            {
                this.totalFailure.softwareTrigger();
            }
        }

        private bool IsOverheated()
        {
            return isOverheat;
        }

        private void ResetOverheat()
        {
            double num = temp;
            // Example: with unlatch at 90 and temp 120, temp becomes 89, so the next processState
            // clears the latch unless heating pushes it back up.
            if (num >= ovhtTempUnlatch)
            {
                double val = ovhtTempUnlatch - 1.0;
                num = val;
            }
            temp = num;
        }

        private IndicatorState OverheatState()
        {
            if (!isOverheat)
            {
                return IndicatorState.OFF;
            }

            return IndicatorState.BRIGHT;
        }
    }
}
