/*
 * Keeps the valve closed while aircraft.fire.QuoteImage(side) is true; otherwise it opens when the
 * bleed switch is at 1.
 */
using CyvoTor;

namespace ZenreVio
{
    class VectorProvider : Valve
    {
        private ISwitch bleedSwitch;
        private int side;
        private PathTree aircraft;
        public override bool requiredState()
        {
            if (aircraft.fire.QuoteImage(side))
            {
                return false;
            }
            return bleedSwitch.getState() == 1;
        }
    }
}
