/*
 * Computes a smoothed pressure on each state pass and shows it on a gauge that reads the pressure
 * field through GetPressure.
 */
using BeldaLor;
using ObdeTro;
using CyvoTor;

namespace ZenreVio
{
    class DeploymentOptions : Element
    {
        public DeploymentOptions(string suffix, GlobalEntityEnum gaugeIdent):base("presure"+suffix)
        {
            Gauge gauge = new Gauge("presure" + suffix, Domain.Pneumatic, GlobalEntityId.fromEnum(gaugeIdent), "dc", GetPressure, new[] { 0, 40, 80 });
            
        }
        [DebugItem]
        public double pressure;


        public override void processState()
        {
            double max = getMaxPressure();
            double bleedPressure;
            if (supply < 1)
            {
                bleedPressure = 0;
            }
            else
            {
                double demandRatio = demand / supply;
                if (demandRatio > 1)
                {
                    demandRatio = 1;
                }
                // Pressure falls with the square of the demand share: with max 40, demand 20 and
                // supply 40 the ratio is 0.5, giving 40 × 0.25 = 10.
                bleedPressure = max * (1 - demandRatio) * (1 - demandRatio);
            }
            double elapsedRatio = elapsed;
            // Eases toward that target instead of jumping: with elapsed 0.2 and a previous
            // pressure of 0 the result is 2. Anything under 1 is then cleared to zero.
            pressure = elapsedRatio * bleedPressure + (1 - elapsedRatio) * pressure;
            if (pressure < 1)
            {
                pressure = 0;
            }
        }
        private double GetPressure()
        {
            return pressure;
        }
    }
}
