/*
 * Creates the gear-horn cutout push switch, with Off and Pushed positions and press as its
 * handler, and exposes it read-only through CutoutSwitch so other code can read it.
 */
using System;
using ObdeTro;

namespace AircraftSystems
{
    partial class GearHornCutoutSystem : AircraftSystem
    {
        bool testNowIsSet;
        bool tested, initialized;

        public PushSwitch CutoutSwitch { get; private set; }

        public GearHornCutoutSystem() : base()
        {
            CutoutSwitch = new PushSwitch("Gear horn cutout",
                EntityLookup.Get(GlobalEntityEnum.S_THROTTLE_GEAR_WARNING_CUTOUT),
                ControlGroup.Ac115vPower2, press,
                new string[] { "Off", "Pushed" });
        }

        DateTime transitionStartTime = DateTime.MinValue;
    }
}
