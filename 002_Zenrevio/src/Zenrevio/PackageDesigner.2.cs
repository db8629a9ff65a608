/*
 * Two gates. TreeNodeCollection latches a state from a three-position switch, and losing
 * groundPower or calling DisposeStream clears it. BitmapTable passes its input switch through, but
 * turns 0 into 2 while the first transfer bus is inactive, and it invalidates the network when
 * that loss flag flips.
 */
using System;
using CyvoTor;

namespace ZenreVio
{
    sealed class TreeNodeCollection : Gate
    {
        int state;
        ISwitch groundSwitch;
        Element groundPower;
        public override Int32 getState()
        {
            // Switch position 1 matches no case, so the latched value persists.
            switch (groundSwitch.getState())
            {
                case 0:
                    state = 0;
                    break;
                case 2:
                    state = 1;
                    break;
            }
            return state;
        }
        public override void processState()
        {
            if (!groundPower.isActive())
                state = 0;
        }
        public void DisposeStream()
        {
            state = 0;
        }
        SelectionProvider leftSwitch;
        SelectionProvider rightSwitch;
    }
    sealed class BitmapTable : Gate
    {
        public Switch inputSwitch;
        bool powerLoss;
        Element[] transferBus;
        public override Int32 getState()
        {
            Int32 state = inputSwitch.getState();
            if (state == 0 && powerLoss)
                return 2;
            return state;
        }
        public override void processState()
        {
            Boolean pl = !transferBus[0].isActive();
            // The network is invalidated only when the loss flag changes, not on every pass.
            if (pl != powerLoss)
            {
                Element.invalidateNetwork();
                powerLoss = pl;
            }
        }
    }
}
