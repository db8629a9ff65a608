/*
 * Models the landing gear panel: the constructor builds the nose wheel steering switch, the
 * three-position gear lever, three gear systems numbered 0 to 2 and a gear logic object, all from
 * one adapter. It also registers the lever's startup values. Read-only properties then report gear
 * state, and the transition check combines a local flag with every gear system's lock fault.
 */
using static BeldaLor;
using GlobalEntityEnum = ObdeTro.GlobalEntityEnum;

namespace AircraftSystems
{
    class GearPanel : AircraftSystem
    {
        public SwitchControl GearLever;
        private bool isGearDown;
        private HydraulicSystem hydraulics;
        private bool isTransitioning;
        private AircraftAdapter aircraft;
        public SwitchControl NoseWheelSteeringSwitch;
        private GearLogic gearLogic;
        private GearSystem[] gearSystems;

        public GearPanel(AircraftAdapter adapter) : base("Gear")
        {
            aircraft = adapter;
            hydraulics = adapter.Hydraulics;
            NoseWheelSteeringSwitch = new SwitchControl(
                "Nose wheel steering",
                EntityLookup.GetId(GlobalEntityEnum.S_MIP_NOSEWHEEL_STEERING),
                ControlGroup.Panel,
                new string[] { "Normal", "Alternate" }
            );
            GearLever = new SwitchControl(
                "Gear",
                EntityLookup.GetId(GlobalEntityEnum.S_MIP_GEAR),
                ControlGroup.Panel,
                new string[] { "Off", "Down", "Up" }
            );
            gearSystems = new GearSystem[]
            {
                new GearSystem(adapter, 0),
                new GearSystem(adapter, 1),
                new GearSystem(adapter, 2)
            };
            gearLogic = new GearLogic(adapter);

            // Lever value 0 is registered for APU and Ready, and 1 for ColdAndDark; in the label
            // order Off, Down, Up, those are Off and Down.
            PanelStates.Register(PanelStates.StartupState.APU, GearLever, 0);
            PanelStates.Register(PanelStates.StartupState.ColdAndDark, GearLever, 1);
            PanelStates.Register(PanelStates.StartupState.Ready, GearLever, 0);
        }

        public bool IsGearDown => isGearDown;

        public bool IsGearUp => hydraulics.IsActive;

        /// <summary>
        /// A single gear system with an active lock fault is enough to report a transition, even
        /// when the local flag is false.
        /// </summary>
        public bool IsGearTransitioning => System.Linq.Enumerable.Any(gearSystems, gear => gear.lockFault.IsActive) || isTransitioning;

        public override void UpdateGear()
        {
        }
    }
}
