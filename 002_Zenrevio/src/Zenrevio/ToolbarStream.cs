/*
 * Gate that is 0 when its input switch is 0 or both sides have a source, and 1 otherwise. On each
 * change it invalidates the network and calls DetachDatabase with which sides have no source.
 */
using System;
using CyvoTor;

namespace ZenreVio
{
    sealed class ToolbarStream : Gate
    {
        Switch inputSwitch;
        Bus[] transferBus;
        SelectionProvider left;
        SelectionProvider right;
        preferedSource TR3Source;
        Int32 state;
        public ISwitch Format()
        {
            return inputSwitch;
        }
        void set(Int32 value)
        {
            state = value;
            Element.invalidateNetwork();
        }
        public override Int32 getState()
        {
            return state;
        }
        public override void processState()
        {
            // For example, switch on, left source 1 and right source 0 give 1, while both sides at
            // 2 give 0.
            Int32 newState = inputSwitch.getState() == 0 ? 0 : left.source != 0 && right.source != 0 ? 0 : 1;
            if (newState != state)
            {
                set(newState);
                PathTree.EditClient.DetachDatabase(left.source == 0, right.source == 0);
            }
        }
    }
}
