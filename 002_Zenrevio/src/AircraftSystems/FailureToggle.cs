/*
 * Builds the engine-control unit for one side, left when v is true and right otherwise, and ties
 * it to that side's engine system, power bus and overhead controls. The constructor picks the
 * channel and engine, adds the engine as a dependency, and registers a latched switch and three
 * annunciators. The switch callback keeps eecSwitchOn current, and ShouldAutoStart reads it.
 * InitializeElements then chooses the thrust page from a setting. A default CDU page is built once
 * and shared by every instance.
 */
using CyvoTor;
using GalberiaInterface;

namespace AircraftSystems
{
    /// <summary>
    /// Engine computer
    /// </summary>
    partial class FailureToggle : AircraftSystem
    {
        private AircraftAdapter aircraft;

        bool engineControlActive = true;
        bool isLeft;
        AircraftSystem engine;

        bool eecSwitchOn;
        bool engineShutdown;

        ChannelInfo channel;
        private CduPage thrustPage;

        static CduPage defaultPage;
        /// <summary>
        /// Built on first access and cached in the static field, so every instance gets the same
        /// page.
        /// </summary>
        internal static CduPage Default => defaultPage ?? (defaultPage = CreateDefaultPage());
        public bool IsEngineControlActive => engineControlActive;
        private static CduPage CreateDefaultPage() {
            return new CduPage(
                "FMS THR REF",
                null,
                new ThrustReferenceEntities(
                    EntityLookup.Get(ObdeTro.GlobalEntityEnum.F_AT_PHASE_N1_THR_REF),
                    EntityLookup.Get(ObdeTro.GlobalEntityEnum.N_AT_PHASE_LVR_CLB),
                    EntityLookup.Get(ObdeTro.GlobalEntityEnum.N_AT_PHASE_N1_THR_REF),
                    EntityLookup.Get(ObdeTro.GlobalEntityEnum.N_AT_PHASE_REV_THR),
                    EntityLookup.Get(ObdeTro.GlobalEntityEnum.N_AT_PHASE_TO_GA_THR)
                ),
                ConvertPage,
                -1.193,
                true
            );
        }

        public FailureToggle(bool v, AircraftAdapter w) : base(
            "EEC"
        ) {
            aircraft = w;
            // True gives channel 1 named "EEC1"; false gives channel 2 named "EEC2".
            channel = new ChannelInfo(v ? 1 : 2, v ? "EEC1" : "EEC2");
            isLeft = v;
            var side = isLeft ? "left" : "right";
            // The left side takes the first entry of PrimarySystems and the right side takes the
            // first entry of SecondarySystems.
            engine = isLeft ? w.Airframe.PrimarySystems[0] : w.Airframe.SecondarySystems[0];
            AddDependency(engine);
            // The switch object is not kept, but its callback is the only place that sets
            // eecSwitchOn.
            new LatchedSwitch(
                "EEC " + side,
                EntityLookup.Get(isLeft ? ObdeTro.GlobalEntityEnum.S_OH_ELEC_EEC_1 : ObdeTro.GlobalEntityEnum.S_OH_ELEC_EEC_2),
                EntityLookup.Get(isLeft ? ObdeTro.GlobalEntityEnum.B_OH_ELEC_EEC_1 : ObdeTro.GlobalEntityEnum.B_OH_ELEC_EEC_2),
                ControlGroup.Engine,
                sw => { eecSwitchOn = sw; }
            );
            // Bus index 6 is used for the left side and 7 for the right.
            var altnSource = w.Airframe.PowerBuses[
                isLeft ? 6 : 7];
            // Shows flashing while altnSource carries an ENG warning and steady on otherwise.
            new Annunciator(
                "EEC Altn " + side,
                EntityLookup.Get(isLeft ? ObdeTro.GlobalEntityEnum.F_EEC_1_ALTN_N1 : ObdeTro.GlobalEntityEnum.F_EEC_2_ALTN_N1),
                ControlGroup.Engine,
                altnSource,
                () => HasWarning(altnSource, ZenreVio.warningGroupEnum.ENG) ?
                    CyvoTor.IndicatorState.Flashing : CyvoTor.IndicatorState.LedOn,
                WarningGroups.Get(ZenreVio.warningGroupEnum.ENG)
            );
            // Both sides watch PrimarySystems[1]; the light flashes on an ENG warning there and is
            // off otherwise.
            new Annunciator(
                "EEC On " + side,
                EntityLookup.Get(isLeft ? ObdeTro.GlobalEntityEnum.F_EEC_1_ON : ObdeTro.GlobalEntityEnum.F_EEC_2_ON),
                ControlGroup.Engine,
                w.Airframe.PrimarySystems[1],
                () => HasWarning(w.Airframe.PrimarySystems[1], ZenreVio.warningGroupEnum.ENG) ?
                    CyvoTor.IndicatorState.Flashing : CyvoTor.IndicatorState.LedOff
            );
            // Flashes whenever any ENG-group warning is present, whichever side raised it.
            new Annunciator(
                "Engine control " + side,
                "ENGINE CONTROL",
                EntityLookup.Get(isLeft ? ObdeTro.GlobalEntityEnum.S_OH_EEC_1 : ObdeTro.GlobalEntityEnum.S_OH_EEC_2),
                ControlGroup.Engine,
                () => HasGroupWarning(ZenreVio.warningGroupEnum.ENG) ?
                    CyvoTor.IndicatorState.Flashing : CyvoTor.IndicatorState.LedOff,
                WarningGroups.Get(ZenreVio.warningGroupEnum.ENG)
            );
            InitializeElements();
        }
        internal void InitializeElements () {
            // Only the exact string "N1" selects 1; any other value selects 2 and the N12 page
            // set.
            var v = GalberiaInterface.Settings.StartATHRVersion == "N1" ? 1 : 2;
            thrustPage = GetIndicatorState(v == 1 ? N1ThrustPages.det_c : N12ThrustPages.det_c);
        }

        public override void ApplyDelay() {
            // The delay is passed on to this side's engine system, not applied to this unit.
            engine.Delay(2);
        }

        /// <summary>
        /// True only if the engine has an ENG warning while the switch is off; the same warning
        /// with the switch on gives false.
        /// </summary>
        public bool ShouldAutoStart() => HasWarning(engine, ZenreVio.warningGroupEnum.ENG) && !eecSwitchOn;
        public bool IsManualOverride() => HasGroupWarning(this);
    }
}
