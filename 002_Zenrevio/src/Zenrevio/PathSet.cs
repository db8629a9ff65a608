/*
 * Models the yaw damper: a two-position switch, a light that is bright whenever the damper is off,
 * and two outputs for the forced-off state. Each processState first decides whether the damper is
 * forced off. Power loss on transfer bus 0 for over 2 seconds, missing flight-control supply and
 * the 2-second window after AllocateDevice all force it. The damper engages 2 seconds after the
 * switch is on with nothing forcing it off. Timers use DateTime.Now, with DateTime.MinValue
 * meaning unset, so they run on wall-clock time.
 */
using BeldaLor;
using CyvoTor;
using ObdeTro;
using System;

namespace ZenreVio
{
    internal sealed class PathSet : Element
    {
        public bool yawDamperOn { get; private set; }

        private bool yawDamperForcedOff;
        private Switch ydswitch;
        private DateTime activation;
        private DateTime powerInterrupt;
        private DateTime kickOffTimer;

        public PathSet(PathTree aircraft):base()
        {
            activation = DateTime.MinValue;
            powerInterrupt = DateTime.MinValue;
            kickOffTimer = DateTime.MinValue;
            yawDamperOn = false;
            string[] switchPositions = AddinStack.DisableDisk(2);
            switchPositions[0] = NetworkConverter.AttachTemplate(20761);
            switchPositions[1] = NetworkConverter.AttachTemplate(20768);
            // The callback writes 1 for any switch state above 0 and 0 otherwise.
            ydswitch = new BitmapQueue<uint>(NetworkConverter.AttachTemplate(107074), GlobalEntityEnum.ATC_3, NetworkConverter.AttachTemplate(22012), Domain.Misc, 2056, (offset, state) => offset.Value = state <= 0 ? 0u : 1u, switchPositions);
            new Indicator(NetworkConverter.AttachTemplate(107074), NetworkConverter.AttachTemplate(107095), StubDesigner.DisableDisk(GlobalEntityEnum.ATC_4), Domain.Misc, aircraft.electrical.masterDimSectors[3], new Indicator.calculateState(YawDamperLightState), TemplateStack.SearchDomain(warningGroupEnum.FLT_CONT));
            new IOGate(NetworkConverter.AttachTemplate(107116), Domain.Misc, StubDesigner.DisableDisk(GlobalEntityEnum.cabin27), new IOGate.calculateState(IsForcedOff));
            new IOGate(NetworkConverter.AttachTemplate(107163), Domain.Misc, StubDesigner.DisableDisk(GlobalEntityEnum.cabin28), new IOGate.calculateState(IsNotForcedOff));
        }

        /// <summary>
        /// False while the irsSwitch is not 0 and flightModeBool[3] is set. Otherwise true with
        /// FltCtrlB at 2 or above, or with both switches at 1; A at 1 and B at 0 gives false.
        /// </summary>
        private bool IsFlightControlSupplied()
        {
            PageService hydraulics = PathTree.EditClient.hydraulics;
            ActionSet navigation = PathTree.EditClient.navigation;
            if (navigation.adirs.irsSwitch.getState() != 0 && navigation.fms.flightModeBool[3])
            {
                return false;
            }
            if (hydraulics.FltCtrlB.getState() >= 2)
            {
                return true;
            }
            return hydraulics.FltCtrlA.getState() == 1 && hydraulics.FltCtrlB.getState()==1;
        }


        public void AllocateDevice()
        {
            // A later call restarts the 2-second window.
            kickOffTimer = DateTime.Now.AddSeconds(2.0);
        }

        public override void processState()
        {
            if (PathTree.EditClient.electrical.transferBus[0].isActive())
            {
                powerInterrupt = DateTime.MinValue;
            }
            else if (powerInterrupt == DateTime.MinValue)
            {
                // Set only on the first unpowered tick, so the deadline is 2 seconds after power
                // was lost, not after the latest tick.
                powerInterrupt = DateTime.Now.AddSeconds(2.0);
            }
            // Power loss and missing supply force off only while the switch is at 1; the kick-off
            // window forces off in any position.
            yawDamperForcedOff = (ydswitch.getState() == 1 && ((powerInterrupt != DateTime.MinValue && DateTime.Now.CompareTo(powerInterrupt) > 0) || !IsFlightControlSupplied()));

            yawDamperForcedOff = yawDamperForcedOff || (kickOffTimer != DateTime.MinValue && DateTime.Now.CompareTo(kickOffTimer) < 0);
            if (yawDamperForcedOff)
            {
                SolutionList.QuoteImage.updateState(StubDesigner.DisableDisk(GlobalEntityEnum.ATC_3), 0, NetworkConverter.AttachTemplate(106978), false);
            }
            if (ydswitch.getState() == 0 || yawDamperForcedOff)
            {
                activation = DateTime.MinValue;
            }
            else if (activation == DateTime.MinValue && !yawDamperForcedOff)
            {
                // Example: switched on at time t, activation is t plus 2 s and the damper turns on
                // at the first tick after it; any forced-off tick between restarts the wait.
                activation = DateTime.Now.AddSeconds(2.0);
            }
            yawDamperOn = (!yawDamperForcedOff && activation != DateTime.MinValue && DateTime.Now.CompareTo(activation) > 0);
            // With no active input, a switch at 0 is put back to 1 when nothing forces the damper
            // off.
            if (!ydswitch.hasActiveInput && ydswitch.getState() == 0 && !yawDamperForcedOff)
            {
                ydswitch.setState(1, false, NetworkConverter.AttachTemplate(107023), false);
            }
        }

        public double DisableSymbol()
        {
            // Nonzero only when airborne with the damper on, returning the negated DisposeStream()
            // value.
            if (yawDamperOn && !PathTree.EditClient.onGround)
            {
                return -PathTree.EditClient.DisposeStream();
            }
            return 0.0;
        }

        private IndicatorState YawDamperLightState()
        {
            if (!yawDamperOn)
            {
                return IndicatorState.BRIGHT;
            }
            return IndicatorState.OFF;
        }

        private bool IsForcedOff()
        {
            return yawDamperForcedOff;
        }

        private bool IsNotForcedOff()
        {
            return !yawDamperForcedOff;
        }
    }
}
