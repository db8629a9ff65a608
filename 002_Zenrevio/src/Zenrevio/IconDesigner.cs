/*
 * Runs relay logic on each pass. With powerSource active and standbyPowerSwitch not at 1, relays
 * K5 and K2 set the standby and battery bus voltages to 28 or 24. When both breakers are present,
 * the remote breaker switch then follows K1 or K3, held at 0 while electrical.apu is starting or
 * the remote breaker has popped. The DebugItem members expose these states.
 */
using System;
using CyvoTor;

namespace ZenreVio
{
    public sealed class IconDesigner : Element
    {
        public SimpleRelay K1;
        public SimpleRelay K2;
        public SimpleRelay K3;
        public SimpleRelay K5;
        [DebugItem]
        public bool _K1 => K1.energized;
        [DebugItem]
        public bool _K2 => K2.energized;
        [DebugItem]
        public bool _K3 => K3.energized;
        [DebugItem]
        public bool _K5 => K5.energized;
        [DebugItem]
        public bool RCCBRemoteDiscrete;
        [DebugItem]
        public bool RCCBRemotePopped => rccbRemote != null ? rccbRemote.popped : false;
        [DebugItem]
        public bool RCCBOpen => rccbRemote != null ? rccb.getState() == 0 : false;
        private PackageDesigner electrical;
        private Element powerSource;
        private CircuitBreaker rccbRemote;
        public Switch rccb;
        public override void processState()
        {
            // In this branch the bus voltages are left unchanged.
            if (!powerSource.isActive() || electrical.standbyPowerSwitch.getState() == 1)
                RCCBRemoteDiscrete = false;
            else
            {
                electrical.DCStandbyBus.DCVolts = K5.energized ? 28 : 24;
                electrical.batteryBus.DCVolts = K2.energized ? 28 : 24;
            }
            // RCCBRemoteDiscrete is recomputed here even after the unpowered branch set it false.
            if (rccb != null && rccbRemote != null)
            {
                RCCBRemoteDiscrete = (K1.energized || K3.energized) & !electrical.apu.starting;
                Int32 state = RCCBRemoteDiscrete && !RCCBRemotePopped ? 1 : 0;
                // setState is called only when the target differs, so the switch is not re-set on
                // every pass.
                if (rccb.getState() != state)
                    rccb.setState(state, false, "rccbRemote", false);
            }
        }
    }
}
