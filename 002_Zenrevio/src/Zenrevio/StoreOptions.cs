using BeldaLor;
using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
    /// <summary>
    /// Lighting subsystem: the panel light dimmer and the dome light switch (0 Dim, 1 Off,
    /// 2 Bright).
    /// </summary>
    internal sealed class StoreOptions : Subsystem
    {
        public readonly AnalogElement panelBacklight;
        private readonly Switch domeLight;

        public StoreOptions(PathTree aircraft) : base("Lighting")
        {
            panelBacklight = new AnalogElement("Panel lights", Domain.MIP, StubDesigner.DisableDisk(GlobalEntityEnum.A_MIP_PANEL), 0, 255, true, null);
            domeLight = new Switch("Dome light", StubDesigner.DisableDisk(GlobalEntityEnum.S_OH_LIGHT_DOME), Domain.Misc, "Dim", "Off", "Bright");
        }

        /// <summary>True while the dome light is switched to bright.</summary>
        public bool bright
        {
            get { return domeLight.getState() == 2; }
        }
    }
}
