/*
 * Models the gear warning horn cutout pushbutton on the throttle. IsCut reports true when any of
 * three warning flags is set, but is forced false while the simulation is suppressed and the
 * button is pressed. Each position change moves the switch's stored value one 0.001 step and
 * clamps it to 0..1.
 */
using ObdeTro;
using System;
namespace AircraftSystems
{
    class GearHornCutout : CockpitComponent
    {
        public MultiPositionSwitch Cutout
        {
            get;
            private set;
        }

        private bool gearWarning;

        private bool testActive;

        private bool extraWarning;

        public bool IsCut
        {
            get
            {
                if (SimState.IsSuppressed && Cutout.IsPressed())
                {
                    return false;
                }
                return this.gearWarning || this.testActive || this.extraWarning;
            }
        }

        private DateTime cutoutTime = DateTime.MinValue;

        public GearHornCutout()
        {
            Cutout = new MultiPositionSwitch("Gear horn cutout", EntityLookup.Get(GlobalEntityEnum.S_THROTTLE_GEAR_WARNING_CUTOUT), AnnunciatorPanel.Throttle, new MultiPositionSwitch.ActionHandler(OnCutoutChanged), new string[]
            {
                "Off",
                "Pushed"
            });
        }

        private void OnCutoutChanged(int oldPosition, int newPosition)
        {
            double level = Cutout.GetValue();
            if (newPosition == 0)
            {
                // Position 0 raises the level unless it is already exactly 1.0. For example, 0.5
                // becomes 0.501.
                if (level != 1.0)
                {
                    level += 0.001;
                }

            }
            else if (level != 0.0)
            {
                level -= 0.001;
            }

            // The clamp keeps the stored value within 0..1 even if a step overshoots.
            Cutout.SetValue(Math.Max(Math.Min(level, 1.0), 0.0));
        }
    }
}
