/*
 * Models the standby hydraulic pump on top of PumpComponentBase. Power goes to the base, and the
 * supply and both system sources are registered as inputs. The arm and two control states are
 * stored for later use. Two failure items are added, the pump failure and a low-quantity failure,
 * with a reference kept to the latter. Two annunciator lights on bus 3 get their state from
 * GetLowQuantityState and GetLowPressureState.
 */
namespace AircraftSystems
{
    using System;

    internal partial class StandbyHydraulicPump : PumpComponentBase
    {
        private AircraftModel model;

        private CockpitComponent firstSystemSource;

        private CockpitComponent secondSystemSource;

        private ComponentState armState;

        private ComponentState firstControlState;

        private ComponentState secondControlState;

        private FailureItem lowQuantityFailure;

        private bool running;

        /// <summary>
        /// Unlike the other pumps, supply is not passed to the base; only name and power are, and
        /// supply becomes one of three registered inputs.
        /// </summary>
        public StandbyHydraulicPump(string name, CockpitComponent supply, AircraftModel model, CockpitComponent firstSource, CockpitComponent secondSource, CockpitComponent power, ComponentState arm, ComponentState firstControl, ComponentState secondControl) : base(name, power)
        {
            this.model = model;
            firstSystemSource = firstSource;
            secondSystemSource = secondSource;
            firstControlState = firstControl;
            secondControlState = secondControl;
            armState = arm;
            RegisterInput(supply);
            RegisterInput(firstSource);
            RegisterInput(secondSource);
            AddFailure(new FailureItem(name, default(BeldaLor.GlobalEntityId), new FaultCode(new short[]
            {
                29
            }), "Standby pump failure. The pump will not provide any pressure.", "Standby pump", "Standby pump", Array.Empty<FailureEffect>()));
            // The assignment inside the call keeps a field reference to the same item that is
            // added to the failure list.
            AddFailure(lowQuantityFailure = new FailureItem("Standby hyd low quantity", default(BeldaLor.GlobalEntityId), new FaultCode(new short[]
            {
                29
            }), "Standby hydraulic fluid level is too low. Standby pump will not provide pressure.", "Low quantity", "Hydraulic standby", Array.Empty<FailureEffect>()));
            // Neither light is stored in a field. Each takes its state through the delegate passed
            // here, and both lights use bus 3 and the FLT_CONT warning group.
            new IndicatorLight("Hyd standby low quantity", "LOW QUANTITY", EntityLookup.Find(ObdeTro.GlobalEntityEnum.I_OH_HYD_STBY_LOW_QUANT), AnnunciatorPanel.Default, model.Electrical.Buses[3], new IndicatorLight.StateGetter(GetLowQuantityState), (WarningGroup)WarningGroupProvider.GetGroup(ZenreVio.warningGroupEnum.FLT_CONT));
            new IndicatorLight("Hyd standby low pressure", "LOW PRESSURE", EntityLookup.Find(ObdeTro.GlobalEntityEnum.I_OH_HYD_STBY_LOW_PRESS), AnnunciatorPanel.Default, model.Electrical.Buses[3], new IndicatorLight.StateGetter(GetLowPressureState), (WarningGroup)WarningGroupProvider.GetGroup(ZenreVio.warningGroupEnum.FLT_CONT));
        }
    }
}
