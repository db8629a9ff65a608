/*
 * Gate that reports 0, 1 or 2 from two switch positions and whether tr3Output was active on the
 * last state pass.
 */
using System;
using CyvoTor;

namespace ZenreVio
{
    sealed class AddinResolver : Gate
    {
        ISwitch batterySwitch;
        ISwitch stbyPowerSwitch;
        Element tr3Output;
        bool tr3Power;
        public override void processState()
        {
            // getState reads this cached flag, so it reflects the most recent processState pass.
            tr3Power = tr3Output.isActive();
        }
        public override Int32 getState()
        {
            if (batterySwitch.getState() == 0 && stbyPowerSwitch.getState() != 2)
                return 0;
            if (!tr3Power)
                return 2;
            return 1;
        }
    }
}
