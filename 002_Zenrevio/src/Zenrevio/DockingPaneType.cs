/*
 * Gate that is 0 when either switch blocks it, and otherwise 1, except 0 while gearDown is set and
 * onGround is not.
 */
using System;
using CyvoTor;

namespace ZenreVio
{
    sealed class DockingPaneType : Gate
    {
        BitmapTable standbyPowerSwitch;
        ISwitch busTransferSwitch;

        public override Int32 getState()
        {
            if (standbyPowerSwitch.getState() == 1 || busTransferSwitch.getState() == 0)
                return 0;
            if (PathTree.EditClient.gearDown)
                return PathTree.EditClient.onGround ? 1 : 0;
            return 1;
        }
    }
}
