/*
 * Declares the private helper objects behind the Misc panel. PanelContext gives state-query
 * delegates access to one Aircraft. PanelState holds the switches and power elements that the
 * panel's callbacks read. The small per-element classes each carry one value, so a delegate bound
 * to an instance sees its own switch or index. SharedCallbacks keeps static delegates and a single
 * instance that reads the global Aircraft.Instance rather than a per-panel owner.
 */
using ObdeTro;

namespace ZenreVio
{
    partial class Misc : LabeledItem
    {
        private sealed partial class PanelContext
        {
            /// <summary>
            /// Every getter here dereferences this field, so it must be assigned before any of them
            /// is called as a delegate.
            /// </summary>
            public Aircraft Owner;

            internal double GetWetCompassHeading()
            {
                return Owner.WetCompassHeading;
            }

            internal bool IsGroundGateOpen()
            {
                return Owner.IsOpen2;
            }

            internal bool IsAttendActive()
            {
                return Owner.IsClosed2();
            }
        }

        private sealed partial class PanelState
        {
            /// <summary>
            /// Holds either a circuit breaker or the bare power source, depending on a startup flag
            /// checked in the Misc constructor.
            /// </summary>
            public Element StickShakerLeft;
            public StallTest OnState;
            public Element StickShakerRight;
            public StallTest OffState;
            public SwitchElement MachWarningTest1;
            public SwitchElement MachWarningTest2;
            public MultiStateSwitch FlightFreeze;
            public MultiStateSwitch Pause;
            public SwitchElement GearHandleOverride;
            public PanelContext Context;
        }

        private sealed partial class StickShakerHandler
        {
            public bool IsEnabled;
            public PanelState Panel;
        }

        private sealed partial class UserSwitchState
        {
            public SwitchElement Switch;
        }

        private sealed partial class FlapGateState
        {
            /// <summary>
            /// Holds the position 0–8 in the detent list, not the flap setting: for example 3
            /// stands for flap 5.
            /// </summary>
            public int FlapIndex;
        }

        private sealed partial class SharedCallbacks
        {
            /// <summary>
            /// Each stays null until the first Misc construction fills it, and later constructions
            /// reuse that delegate.
            /// </summary>
            public static GateElement.GateStateQuery SpeedbrakeAirIndicator;
            public static GateElement.GateStateQuery SpeedbrakeIndicator;
            public static GateElement.GateStateQuery GearWindIndicator;
            public static NumericalField.BaseFactorGetter RadioAltitudeIndicator;
            public static readonly SharedCallbacks Instance = new SharedCallbacks();

            /// <summary>
            /// Reads Aircraft.Instance instead of a PanelContext owner, so it can run from the
            /// static singleton.
            /// </summary>
            internal bool IsSpeedbrakeExtended()
            {
                return Aircraft.Instance.IsSpeedbrakeExtended();
            }
        }

        private sealed class IrsAlignHandler
        {
            public int Alignment;
            public IRSAlignType AlignType;
        }
    }
}
