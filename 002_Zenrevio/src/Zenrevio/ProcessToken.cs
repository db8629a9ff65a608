/*
 * Gate that is 1 when the battery switch is 1 or standby is 2; otherwise it is 1 only off the
 * ground with standby at 0.
 */
using System;
using CyvoTor;

namespace ZenreVio
{
    sealed class ProcessToken : Gate
    {
        ISwitch batterySwitch;
        ISwitch stbyPowerSwitch;
        public override Int32 getState()
        {
            if (batterySwitch.getState() == 1)
                return 1;
            if (stbyPowerSwitch.getState() == 2)
                return 1;
            if (!PathTree.EditClient.onGround)
                return stbyPowerSwitch.getState() == 0 ? 1 : 0;
            return 0;
        }
    }
}
