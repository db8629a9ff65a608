using BeldaLor;
using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
    /// <summary>
    /// Lighting subsystem: the panel light dimmer, the dome light switch (0 Dim, 1 Off,
    /// 2 Bright) and the anti-collision (beacon) light switch.
    /// </summary>
    internal sealed class StoreOptions : Subsystem
    {
        public readonly AnalogElement panelBacklight;
        private readonly Switch domeLight;
        private readonly Switch antiCollisionLight;

        public StoreOptions(PathTree aircraft) : base("Lighting")
        {
            panelBacklight = new AnalogElement("Panel lights", Domain.MIP, StubDesigner.DisableDisk(GlobalEntityEnum.A_MIP_PANEL), 0, 255, true, null);
            domeLight = new Switch("Dome light", StubDesigner.DisableDisk(GlobalEntityEnum.S_OH_LIGHT_DOME), Domain.Misc, "Dim", "Off", "Bright");
            antiCollisionLight = new Switch("Lights Anti collision", StubDesigner.DisableDisk(GlobalEntityEnum.S_OH_LIGHT_ANTI_COLLISION), Domain.Misc, "Off", "On");
        }

        /// <summary>True while the dome light is switched to bright.</summary>
        public bool bright
        {
            get { return domeLight.getState() == 2; }
        }

        /// <summary>True while the anti-collision (beacon) light is on: ground crew then keep away (no ground power).</summary>
        public bool ResolveMethod()
        {
            return antiCollisionLight.getState() != 0;
        }
    }
}
