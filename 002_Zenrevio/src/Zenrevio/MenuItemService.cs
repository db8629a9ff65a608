
/*
 * Models an engine-driven electrical source whose output and indicator both depend on the element
 * not being failed and on PathTree.EditClient.UpdateSymbol(engine). When that holds, processSupply
 * publishes supply and sets volts to the fixed 115 maximum. processState then moves two lagged
 * values, oil temperature and a load-driven rise, toward targets that depend on whether volts is
 * positive. A set disconnect switch, with this engine's fuel cut-off switch at 0, fires the
 * disconnect failure through DetachIcon.
 */
using CyvoTor;

namespace ZenreVio
{
    sealed class MenuItemService : CyvoTor.Element, IElectricElement
    {
        int
            power,
            engine;
        public Failure driveFailure { get; private set; }
        CyvoTor.Switch disconnectSwitch;
        Indicator drive;
        Failure disconnectFailure;
        double volts;
        double amps;
        double oilTemp;
        double rise;
        double? oilTempTarget;

        public override void processSupply()
        {
            if (!failed && PathTree.EditClient.UpdateSymbol(engine))
            {
                // Supply is power scaled by the 115 maximum; the cast keeps the int division from
                // truncating to zero.
                incSupply(power / (double)getMaxPressure());
                incSuppliers();
                volts = getMaxPressure();
            }
            else
                volts = 0.0;
        }

        public double oilTempIn { get { return oilTemp; } }
        public double oilTempRise { get { return rise; } }

        public override double getMaxPressure() { return 115.0; }

        public override void processState()
        {
            if (oilTempTarget == null)
                oilTempTarget = PathTree.parentVersion.NextDouble() * 10.0 + 90.0;

            // amps still holds the previous call's demand here, because it is refreshed below; 120
            // amps gives r = 1 + 10 = 11, and r is clamped to 1..30.
            double r = 1.0 + 10.0 * amps / 120.0;
            if (r < 1.0)
                r = 1.0;
            else if (r > 30.0)
                r = 30.0;

            if (disconnectSwitch.getState() == 1
                && !disconnectFailure.failed
                && PathTree.EditClient.fuel.cutOffSwitches[engine].getState() == 0)
                DetachIcon();

            amps = demand;

            if (volts > 0.0)
            {
                // A first-order lag: with target 100, oilTemp 20 and elapsed 1, oilTemp gains 1 *
                // 80 / 100 = 0.8.
                oilTemp += MenuItemStack.elapsed * (oilTempTarget.Value - oilTemp) / oilTempTarget.Value;
                rise += MenuItemStack.elapsed * (r - rise) / r;
            }
            else
            {
                // Unpowered, the oil cools toward 15 and the rise decays toward 0.
                oilTemp -= MenuItemStack.elapsed * (oilTemp - 15.0) / 100.0;
                rise -= MenuItemStack.elapsed * rise / 10.0;
            }
        }

        public void DetachIcon()
        {
            if (!disconnectFailure.failed)
            {
                ArmedFailure armedFailure = disconnectFailure.softwareTrigger();
            }
        }

        public double voltage() { return volts; }
        public double ampere() { return amps; }

        sealed class CommandSet
        {
            public int engineIndex;
            public MenuItemService generator;

            internal CyvoTor.IndicatorState FormatContext()
            {
                if (!generator.failed && PathTree.EditClient.UpdateSymbol(engineIndex))
                    return CyvoTor.IndicatorState.OFF;
                else
                    return CyvoTor.IndicatorState.BRIGHT;
            }
        }
    }
}
