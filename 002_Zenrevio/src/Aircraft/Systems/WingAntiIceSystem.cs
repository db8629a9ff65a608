/*
 * Models the wing anti-ice system: one overhead switch opens the left and right wing valves. Each
 * valve indicator takes the switch through a SwitchSource wrapper, draws from its side's pneumatic
 * duct, uses valve power bus 1, and has a 30-unit temperature lag. Two annunciators show the
 * actuator state from the antiIceActive field. Off is lit while that field is true and hold while
 * it is false, so exactly one of the two is active at any time.
 */
namespace Aircraft_Systems
{
    using System;
    using System.Runtime.CompilerServices;

    internal partial class WingAntiIceSystem : EntityBinding
    {
        internal bool isAntiIceSelected;
        private bool antiIceActive;
        private IAircraftSource antiIceSwitch;
        private AircraftBridge aircraft;

        private System.DateTime lastUpdateTime = System.DateTime.MinValue;

        public WingAntiIceSystem(AircraftBridge aircraft) : base("Wing anti ice")
        {
            this.aircraft = aircraft;
            // The switch is stored as an IAircraftSource, which is the type the SwitchSource
            // wrapper accepts.
            this.antiIceSwitch = new MultiStateSwitch("Wing Anti-Ice", EntityLookup.Get(ObdeTro.GlobalEntityEnum.S_OH_WAI), ControlGroups.Default, new string[2] { "Off", "On" });
            TemperatureLag leftLag = new TemperatureLag("WAI Left", 30.0f);
            TemperatureLag rightLag = new TemperatureLag("WAI Right", 30.0f);
            SwitchSource switchSource = new SwitchSource(this.antiIceSwitch, this);
            // The last argument gives two dependency groups: the left duct first, then the left
            // lag. The right valve mirrors this with the right duct and lag.
            ValveIndicator leftValve = new ValveIndicator("WAI valve L", switchSource, aircraft.Pneumatics.LeftDuct, "WAI L Valve Open", EntityLookup.Get(ObdeTro.GlobalEntityEnum.I_OH_WAI_VALVE_L), aircraft.Core.ValvePower[1], true, 50, "WAI Valve", "Left", new EntityBinding[][]
            {
                new EntityBinding[] { aircraft.Pneumatics.LeftDuct },
                new EntityBinding[] { leftLag }
            });
            ValveIndicator rightValve = new ValveIndicator("WAI valve R", switchSource, aircraft.Pneumatics.RightDuct, "WAI R Valve Open", EntityLookup.Get(ObdeTro.GlobalEntityEnum.I_OH_WAI_VALVE_R), aircraft.Core.ValvePower[1], true, 50, "WAI Valve", "Right", new EntityBinding[][]
            {
                new EntityBinding[] { aircraft.Pneumatics.RightDuct },
                new EntityBinding[] { rightLag }
            });
            // Both annunciators read the same field through opposite checks, so they can never be
            // active together.
            Annunciator offActuator = new Annunciator("Wing Anti-Ice off actuator", ControlGroups.Default, EntityLookup.Get(ObdeTro.GlobalEntityEnum.B_WING_ANTI_ICE_OFF_ACTUATOR), new Annunciator.ActiveCheck(this.IsOffActuatorActive));
            Annunciator holdActuator = new Annunciator("Wing Anti-Ice hold actuator", ControlGroups.Default, EntityLookup.Get(ObdeTro.GlobalEntityEnum.B_WING_ANTI_ICE_HOLD_ACTUATOR), new Annunciator.ActiveCheck(this.IsHoldActuatorActive));
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsOffActuatorActive()
        {
            return this.antiIceActive;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsHoldActuatorActive()
        {
            return !this.antiIceActive;
        }

        private partial class SwitchSource : IAircraftSource
        {
            private WingAntiIceSystem owner;
            private IAircraftSource inner;

            public SwitchSource(IAircraftSource inner, WingAntiIceSystem owner)
            {
                this.inner = inner;
                this.owner = owner;
                return;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ControlGroups GetValueInfo()
            {
                // Delegates unchanged, so the valves see the switch's own control group.
                return this.inner.GetValueInfo();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public string GetTitle()
            {
                return this.inner.GetTitle();
            }
        }
    }
}
