/*
 * Sets up the wing anti-ice controls: a two-position switch, left and right valve controllers, and
 * two actuators. Both valves read the switch through a ValveControlAdapter that forwards the
 * switch's kind and label and keeps a reference to this system. Each valve's dependency groups
 * pair its side's fuel supply with that side's own transit timer. Both actuators are driven by the
 * single flag _actuatorOff, so exactly one of them is active at any time.
 */
using System;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace AircraftSystems
{
    internal partial class WingAntiIceSystem : AircraftSystem
    {
        internal bool IsActive;
        /// <summary>
        /// Defaults to false, so the hold actuator is the active one until this flag is set.
        /// </summary>
        private bool _actuatorOff;
        private IRecordSource _switch;
        private AircraftAdapter _aircraft;
        private DateTime _lastTransition = DateTime.MinValue;

        public WingAntiIceSystem(AircraftAdapter aircraft) : base("Wing anti ice")
        {
            _aircraft = aircraft;
            // The labels are listed Off then On, at indexes 0 and 1.
            _switch = new SelectorSwitch("Wing Anti-Ice", EntityLookup.Get(GlobalEntityEnum.S_OH_WAI), ControlGroup.AntiIce, new string[]
            {
                "Off",
                "On"
            });
            var leftTimer = new TransitTimer("WAI Left", 30);
            var rightTimer = new TransitTimer("WAI Right", 30);
            var valveAdapter = new ValveControlAdapter(_switch, this);
            // Both valves use index 1 of the airframe buses and share the same adapter, so they
            // follow one switch.
            new ValveController("WAI valve L", valveAdapter, aircraft.Fuel.LeftSupply, "WAI L Valve Open", EntityLookup.Get(GlobalEntityEnum.I_OH_WAI_VALVE_L), aircraft.Airframe.Buses[1], true, 50, "WAI Valve", "Left", new AircraftSystem[][]
            {
                new AircraftSystem[]
                {
                    aircraft.Fuel.LeftSupply
                },
                new AircraftSystem[]
                {
                    leftTimer
                }
            });
            new ValveController("WAI valve R", valveAdapter, aircraft.Fuel.RightSupply, "WAI R Valve Open", EntityLookup.Get(GlobalEntityEnum.I_OH_WAI_VALVE_R), aircraft.Airframe.Buses[1], true, 50, "WAI Valve", "Right", new AircraftSystem[][]
            {
                new AircraftSystem[]
                {
                    aircraft.Fuel.RightSupply
                },
                new AircraftSystem[]
                {
                    rightTimer
                }
            });
            new Actuator("Wing Anti-Ice off actuator", ControlGroup.AntiIce, EntityLookup.Get(GlobalEntityEnum.B_WING_ANTI_ICE_OFF_ACTUATOR), new Actuator.ActuatorCondition(IsOffActuatorActive));
            new Actuator("Wing Anti-Ice hold actuator", ControlGroup.AntiIce, EntityLookup.Get(GlobalEntityEnum.B_WING_ANTI_ICE_HOLD_ACTUATOR), new Actuator.ActuatorCondition(IsHoldActuatorActive));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsOffActuatorActive() => _actuatorOff;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsHoldActuatorActive() => !_actuatorOff;

        private partial class ValveControlAdapter : IRecordSource
        {
            private IRecordSource _source;
            private WingAntiIceSystem _owner;

            /// <summary>
            /// Wraps the switch so that both valve controllers see the same source.
            /// </summary>
            public ValveControlAdapter(IRecordSource source, WingAntiIceSystem owner)
            {
                _source = source;
                _owner = owner;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ControlGroup GetKind() => _source.GetKind();

            [MethodImpl(MethodImplOptions.NoInlining)]
            public string GetLabel() => _source.GetLabel();
        }
    }
}
