/*
 * Models an electric hydraulic pump as a SystemComponent whose entity ids and electrical bus are
 * chosen from its index, with index 0 taking the first of each pair and any other index the
 * second. The constructor builds the failure items, choosing a richer pair when
 * FailureSwitches.Extension is Enabled or Detailed. It also builds an overheat DeferredCallback
 * that polls IsOverheated and runs OnOverheat, and an OVERHEAT light whose state comes from
 * GetOverheatState.
 */
namespace AircraftSystems
{
    using System.Runtime.CompilerServices;
    using System;

    internal partial class ElectricHydraulicPump : SystemComponent
    {
        private CockpitComponent sourceComponent;

        private CockpitComponent supplyComponent;

        private IndicatorLight overheatLight;

        private DeferredCallback overheatCallback;

        private FailureItem partialFailure;

        private FailureItem pumpFailure;

        private double load;

        private double lastOutput;

        private int pumpIndex;

        private int channel;

        private double temperature;

        /// <summary>
        /// Read by IsOverheated, which serves as the ready check of overheatCallback, so OnOverheat
        /// can only run once this is true.
        /// </summary>
        private bool overheated;

        private bool shutdownRequested;

        [Bindable]
        public double Load
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return load;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                load = value;
            }
        }

        /// <summary>
        /// Nothing is cached: every read calls ComputeOutput, so the value reflects the pump's
        /// state at the moment of reading.
        /// </summary>
        [Bindable]
        public double EffectiveOutput
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ComputeOutput();
            }
        }

        private double overheatTemperature = 113d;

        private double normalTemperature = 85d;

        [Bindable]
        public double Efficiency = 1d;

        /// <summary>
        /// Index 0 maps to entities 218/220 and bus 4; any other index maps to 217/219 and bus 5.
        /// For example, index 1 gives bus 5.
        /// </summary>
        public ElectricHydraulicPump(AircraftModel model, string name, int index, CockpitComponent source, CockpitComponent supply) : base(name, (ObdeTro.GlobalEntityEnum)((index == 0) ? 218 : 217), (ObdeTro.GlobalEntityEnum)((index == 0) ? 220 : 219), supply, index, model.Electrical.Buses[(index == 0) ? 4 : 5])
        {
            pumpIndex = index;
            // Only index 0 yields channel 0; every other index, not just 1, yields channel 2.
            channel = ((index == 0) ? 0 : 2);
            sourceComponent = source;
            supplyComponent = supply;
            Load = 0d;
            // The callback is kept in a field and is not passed to AddFailure, so it does not join
            // the failure list registered below.
            overheatCallback = new DeferredCallback(name + " overheat", null, new FaultCode(new short[]
            {
                29
            }), new DeferredCallback.ReadyCheck(IsOverheated), new Action(OnOverheat));
            // With either switch on, a mechanical failure and a partial failure are created.
            // Otherwise only a generic failure is created and partialFailure stays null.
            if (FailureSwitches.Extension.Enabled || FailureSwitches.Extension.Detailed)
            {
                pumpFailure = new FailureItem(name + " mechanical failure", default(BeldaLor.GlobalEntityId), new FaultCode(new short[]
                {
                    29
                }), "Mechanical failure in EMDP.", "Hydraulic Pump Low Pressure - Electric", name, new FailureEffect[1]);
                partialFailure = new FailureItem(name + " partial failure", default(BeldaLor.GlobalEntityId), new FaultCode(new short[]
                {
                    29
                }), "Electric hydraulic pump is not efficient. Crew should shut down this pump to avoid overheat.", "Elec Hydraulic Partial", name, new FailureEffect[1]);
            }
            else
            {
                pumpFailure = new FailureItem(name + " failure", default(BeldaLor.GlobalEntityId), new FaultCode(new short[]
                {
                    29
                }), "Electric hydraulic pump failed.", "Elec Hydraulic", name, new FailureEffect[1]);
            }
            // In both branches only pumpFailure is added here, whichever item the branch assigned
            // to it.
            AddFailure(pumpFailure);
            // The light takes the same bus as the pump through the same index test, so both draw
            // on one bus.
            overheatLight = new IndicatorLight(name + " OVHT", "OVERHEAT", EntityLookup.Find((ObdeTro.GlobalEntityEnum)((index == 0) ? 222 : 221)), AnnunciatorPanel.Default, model.Electrical.Buses[(index == 0) ? 4 : 5], new IndicatorLight.StateGetter(GetOverheatState), (WarningGroup)WarningGroupProvider.GetGroup(ZenreVio.warningGroupEnum.HYD));
            // The source is registered as an input, while supply is only handed to the base
            // constructor.
            RegisterInput(source);
        }

        /// <summary>
        /// Returns false whatever the pump's state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool CanRecover()
        {
            return false;
        }

        [Bindable]
        public double Temperature
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return temperature;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                temperature = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsOverheated()
        {
            return overheated;
        }
    }
}
