/*
 * Builds a window heat system from a panel switch, a power source and three indicator lights. The
 * caller passes a side name, and that name is used in two forms: "Window " plus the name for this
 * system, and "Window heat " plus the side for every part it creates. The switch drives lamp
 * styles, a temperature lag follows the power source, and a heating element fault is registered.
 * The on, off and overheat lights get their states from this system's callbacks and draw power
 * from the indicator bus chosen by panelIndex.
 */
namespace Aircraft_Systems
{
    using System.Runtime.CompilerServices;

    internal partial class WindowHeatSystem : EntityBinding
    {
        private MultiStateSwitch heatSwitch;
        private EntityBinding powerSource;
        private bool isSwitchOn;
        private bool isPowerAvailable;
        private TemperatureLag temperatureLag;
        private AircraftBridge aircraft;
        private bool isHeating;
        private bool isOverheated;
        private IAircraftSource aircraftSource;

        /// <summary>
        /// Exposed setting with a default of 20.
        /// </summary>
        [Exposed]
        private double heatThreshold = 20.0f;

        /// <summary>
        /// A new instance begins in the cold-start state.
        /// </summary>
        private bool isColdStart = true;

        /// <summary>
        /// Both timestamps begin at DateTime.MinValue.
        /// </summary>
        private System.DateTime heatingStartTime = System.DateTime.MinValue;

        private System.DateTime powerLossTime = System.DateTime.MinValue;

        private bool IsHeating
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isHeating;
            }
        }

        public WindowHeatSystem(string name, ObdeTro.GlobalEntityEnum switchEntity, ObdeTro.GlobalEntityEnum onLightEntity, ObdeTro.GlobalEntityEnum offLightEntity, ObdeTro.GlobalEntityEnum overheatLightEntity, EntityBinding power, AircraftBridge aircraft, IAircraftSource aircraftSource, int panelIndex) : base("Window " + name)
        {
            string side;
            side = name;
            // For example, a name of "Left" gives a base name of "Window Left" and a switch named
            // "Window heat Left".
            name = "Window heat " + side;
            this.powerSource = power;
            // The labels give state 0 for Off and state 1 for On, which the lamp registrations
            // below use.
            this.heatSwitch = new MultiStateSwitch(name, EntityLookup.Get(switchEntity), ControlGroups.Default, new string[2] { "Off", "On" });
            // Lamp style ColdAndDark goes with switch state 0 (Off) and Ready with state 1 (On).
            LampController.Register(LampController.LampStyle.ColdAndDark, heatSwitch, 0);
            LampController.Register(LampController.LampStyle.Ready, heatSwitch, 1);
            this.temperatureLag = new TemperatureLag(name, 0.1);
            this.aircraft = aircraft;
            this.aircraftSource = aircraftSource;
            // The lag and this system both track the same power source.
            this.temperatureLag.SetSource(power);
            this.AddDependency(power);
            this.AddFault(new CallbackObject(name + " element", (BeldaLor.GlobalEntityId)null, new ActionScope(new short[] { 30 }), "The window heating element will not provide heating.", "Window heat", side, new ActionOption[1]));
            // panelIndex must be a valid index into IndicatorPower. The ON light shows green,
            // while the OFF and OVERHEAT lights join the anti-ice warning group.
            new DisarmSwitch(name + " on", "ON", EntityLookup.Get(onLightEntity), ControlGroups.Default, aircraft.Core.IndicatorPower[panelIndex], new DisarmSwitch.DisarmStateHandler(this.GetOnState), BeldaLor.IndicatorColor.GREEN);
            new DisarmSwitch(name + " off", "OFF", EntityLookup.Get(offLightEntity), ControlGroups.Default, aircraft.Core.IndicatorPower[panelIndex], new DisarmSwitch.DisarmStateHandler(this.GetOffState), (WarningGroup)WarningLookup.Get(ZenreVio.warningGroupEnum.ANTI_ICE));
            new DisarmSwitch(name + " overheat", "OVERHEAT", EntityLookup.Get(overheatLightEntity), ControlGroups.Default, aircraft.Core.IndicatorPower[panelIndex], new DisarmSwitch.DisarmStateHandler(this.GetOverheatState), (WarningGroup)WarningLookup.Get(ZenreVio.warningGroupEnum.ANTI_ICE));
            return;
        }
    }
}
