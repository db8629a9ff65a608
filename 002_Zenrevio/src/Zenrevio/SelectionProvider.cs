/*
 * Chooses a source for one side: 0 none, 1 gen, 2 apu. Each processState pass disconnects or
 * connects according to the two input switches. It drops gen when gen is inactive or its fuel
 * cutoff is 1. When apu is lost in the air, it falls back to gen once, until the next ground
 * contact. setState calls DetachDatabase for this side on a change and always invalidates the
 * network.
 */
using System;
using CyvoTor;

namespace ZenreVio
{
    sealed class SelectionProvider : Gate
    {
        public Int32 source;
        Element gen;
        Element apu;
        /// <summary>
        /// side is expected to be 1 or 2, and side - 1 turns it into a zero-based index.
        /// </summary>
        ISwitch fuelCutoff => PathTree.EditClient.fuel.cutOffSwitches[side - 1];
        Element switchedGround;
        Switch inputSwitchGen;
        Switch inputSwitchApu;
        Int32 side;
        public Boolean ProcessProcess()
        {
            // True only with no source selected and switchedGround inactive.
            return source == 0 ? !switchedGround.isActive() : false;
        }
        bool specialAutoConnect;
        internal TreeNodeCollection groundConnector;
        public void ExtractDrive()
        {
            setState(0);
        }
        public override Int32 getState()
        {
            return source;
        }
        void setState(Int32 value)
        {
            // DetachDatabase fires only on a real change, but the network is invalidated on every
            // call.
            if (source != value)
                PathTree.EditClient.DetachDatabase(side == 1, side == 2);
            source = value;
            Element.invalidateNetwork();
        }
        public override void processState()
        {
            Boolean onGround = PathTree.EditClient.onGround;
            if (onGround)
                specialAutoConnect = false;
            if (inputSwitchGen.getState() == 1 && source == 1)
                ExtractDrive();
            if (inputSwitchApu.getState() == 1 && source == 2)
                ExtractDrive();
            if (inputSwitchGen.getState() == 2)
                if (gen.isActive())
                    if (fuelCutoff.getState() == 0)
                        setState(1);
            // Apu is checked after gen, so when both switches request a connection in the same
            // pass, apu ends up selected.
            if (inputSwitchApu.getState() == 2)
                if (apu.isActive())
                    setState(2);
            if (source == 1)
                if (!gen.isActive() || fuelCutoff.getState() == 1)
                {
                    ExtractDrive();
                    return;
                }
            // The first airborne apu loss moves to source 1, even if gen is inactive, and the next
            // pass drops it to 0 in that case. After that, specialAutoConnect sends any further
            // loss to 0 until on ground.
            if (source == 2)
                if (!apu.isActive())
                    if (!onGround && !specialAutoConnect)
                    {
                        specialAutoConnect = true;
                        setState(1);
                    }
                    else
                        ExtractDrive();
        }
        /// <summary>
        /// Only a state of 2 with a connector present clears the connector's latch.
        /// </summary>
        void applyUpdate(Int32 side, Int32 state)
        {
            if (state == 2 && groundConnector != null)
                groundConnector.DisposeStream();
        }
        void processQuery(Int32 side, Int32 state)
        {
            if (state == 2 && groundConnector != null)
                groundConnector.DisposeStream();
        }
        void Unassign()
        {
            source = 0;
        }
    }
}
