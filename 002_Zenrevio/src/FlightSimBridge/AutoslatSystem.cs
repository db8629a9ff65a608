/*
 * Builds the automatic slat warning for the flight-control panel from the shared aircraft model.
 * The constructor passes the parent system to a light whose state comes from GetIndicatorState,
 * and IsFailed reads the failure flag through State.
 */
using CyvoTor;
using ObdeTro;
using System;

namespace FlightSimBridge
{
    internal partial class AutoslatSystem : BaseSystem
    {
        private AircraftModel common;

        /// <summary>
        /// This is read again from the model on every access, so it always follows whichever
        /// Autoslat object the model currently holds.
        /// </summary>
        private AutoslatState State => common.FlightControls.Autoslat;

        private bool IsFailed()
        {
            return State.Failed;
        }

        private FailureAlert ErrlLightDesc = new FailureAlert("Auto slat fail", EntityLookup.Get(GlobalEntityEnum.F_AUTO_SLAT), new AlertCode(new short[] { 27 }),
            "Auto slat system failure.", "Auto slat", "Auto slat", Array.Empty<AlertAction>());

        public AutoslatSystem(AircraftModel common, BaseSystem parent) : base("Autoslat")
        {
            this.common = common;
            new SimpleLight("Auto slat Fail", "AUTO SLAT", EntityLookup.Get(GlobalEntityEnum.I_OH_AUTO_SLAT),
                Availability.Standard, parent, new SimpleLight.IndicatorStateGetter(GetIndicatorState),
            (WarningGroup)WarningGroupLookup.FromEnum(ZenreVio.warningGroupEnum.FLT_CONT));
        }

    }
}
