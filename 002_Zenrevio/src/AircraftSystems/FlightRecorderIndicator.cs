/*
 * Drives the overhead flight recorder OFF light and its Normal/Test switch, tying both to the nose
 * gear (Gears[0]) and to whether "OVERHEAD 1" is active. The constructor registers the light on
 * power source 3 with GetOffState as its state callback. Update polls the switch only while that
 * bus is active, and ApplyReset copies the same powered flag to the nose gear and enables or
 * disables the switch.
 */
using CyvoTor;
using ObdeTro;
namespace AircraftSystems
{
    class FlightRecorderIndicator : CockpitComponent
    {
        private bool testActive;

        private AircraftModel aircraft;

        private CockpitComponent noseGear;

        private ComponentState testSwitch;

        public FlightRecorderIndicator(AircraftModel model) : base("FlightRecorder")
        {
            aircraft = model;
            // The nose gear is cached and registered as a dependency, so ApplyReset and
            // GetOffState can read it without another lookup.
            noseGear = model.Systems.Gears[0];
            AddDependency(noseGear);
            new IndicatorLight("Flight recorder off", "OFF", EntityLookup.Get(GlobalEntityEnum.I_OH_FLIGHT_REC), AnnunciatorPanel.Overhead, model.Systems.PowerSources[3], new IndicatorLight.StateGetter(GetOffState), WarningGroupProvider.Get(ZenreVio.warningGroupEnum.OVERHEAD));
            testSwitch = new MultiPositionSwitch("Flight recorder", EntityLookup.Get(GlobalEntityEnum.S_OH_FLIGHT_REC), AnnunciatorPanel.Overhead, new string[]
            {
                "Normal",
                "Test"
            });
        }

        public override void Update()
        {
            if (this.IsActive("OVERHEAD 1"))
            {
                testSwitch.Poll();
            }
        }

        public override void ApplyReset()
        {
            bool powered = this.IsActive("OVERHEAD 1");
            noseGear.SetPowered(powered);
            // The switch is disabled when unpowered, while the simulation is suppressed, or in any
            // mode other than SimMode.Normal.
            testSwitch.SetDisabled(!powered || SimState.IsSuppressed || (TextUtil.GetMode(null) != SimMode.Normal));
        }

        private IndicatorState GetOffState()
        {
            // When testActive is set, the light follows Gears[0].IsOnGround directly. Otherwise it
            // is ON only if OVERHEAD 1 is active and the nose gear is on the ground. For example,
            // powered and airborne gives OFF.
            return (this.testActive ? (aircraft.Systems.Gears[0].IsOnGround ? CyvoTor.IndicatorState.ON : CyvoTor.IndicatorState.OFF) : ((!this.IsActive("OVERHEAD 1")) ? CyvoTor.IndicatorState.OFF : ((!noseGear.IsOnGround) ? CyvoTor.IndicatorState.OFF : CyvoTor.IndicatorState.ON)));
        }
    }
}
