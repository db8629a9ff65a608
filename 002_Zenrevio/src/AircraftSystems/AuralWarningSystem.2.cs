/*
 * Builds the aircraft's aural warning alerts and ties them to one power source. The constructor
 * fills a lookup of three chimes by ChimeType, chooses the power source, and then creates gear and
 * takeoff-configuration alerts whose activation conditions are methods of a WarningContext holding
 * the aircraft and this system. An AutopilotDisconnectChime is created last with the same power
 * source, and IsActive reports that source's state.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace AircraftSystems
{
    internal partial class AuralWarningSystem : AircraftSystem
    {
        /// <summary>
        /// Filled in the constructor with one alert per ChimeType value, each passing null as its
        /// activation condition.
        /// </summary>
        public readonly Dictionary<ChimeType, AudioAlert> ChimesByType;
        private List<AudioAlert> _pendingChimes;
        private AircraftSystem _powerSource;
        private AircraftAdapter _aircraft;
        internal AutopilotDisconnectChime AutopilotDisconnect;
        private WarningCutoff _takeoffWarningCutoff;

        public AuralWarningSystem(AircraftAdapter aircraft) : base("Aural Warning")
        {
            ChimesByType = new Dictionary<ChimeType, AudioAlert>
            {
                {
                    ChimeType.HighLow,
                    new AudioAlert("High-Low Chime", "chime.wav", false, null, true, 1)
                },
                {
                    ChimeType.Low,
                    new AudioAlert("Low Chime", "signs.wav", false, null, true, 1)
                },
                {
                    ChimeType.High,
                    new AudioAlert("High Chime", "chime_high.wav", false, null, true, 1)
                }
            };
            _pendingChimes = new List<AudioAlert>();
            var context = new WarningContext
            {
                Aircraft = aircraft,
                Owner = this
            };
            _aircraft = context.Aircraft;
            // With circuit breakers enabled, the warning bus is reached through the P6-3 D18
            // breaker cutoff; otherwise the warning bus itself is the power source.
            _powerSource = SimulationSettings.FeatureFlags.CircuitBreakersEnabled ? WarningCutoff.Create("Landing Gear Aural Warn", EntityLookup.Get(GlobalEntityEnum.CB_P6_3_D18_GEAR_AURAL_WARN), 2, "P6-3 D18", context.Aircraft.Airframe.WarningBus, false, EntityLookup.Get(GlobalEntityEnum.B_CB_P6_3_D18_GEAR_AURAL_WARN), null) : context.Aircraft.Airframe.WarningBus;
            // Stays null when circuit breakers are disabled, so any use of this field must check
            // for null first.
            _takeoffWarningCutoff = SimulationSettings.FeatureFlags.CircuitBreakersEnabled ? new WarningCutoff("Landing Gear TO Warning Cutoff", EntityLookup.Get(GlobalEntityEnum.CB_P6_3_C18_TAKE_OFF_WARN_CUTOFF), 1, "P6-3 C18", false, EntityLookup.Get(GlobalEntityEnum.B_CB_P6_3_C18_TAKE_OFF_WARN_CUTOFF), null) : null;
            new AudioAlert("Gear warning", "gear_warning.wav", true, new AudioAlert.ActivationCondition(context.IsGearWarningActive), true, 1);
            new AudioAlert("Takeoff Config", "takeoff_config.wav", true, new AudioAlert.ActivationCondition(context.IsTakeoffConfigActive), true, 1);
            // Must come after the power-source assignment, because the chime keeps the
            // _powerSource reference it is handed here.
            AutopilotDisconnect = new AutopilotDisconnectChime("Autopilot Disconnect", "autopilot_disconnect.wav", _powerSource);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool IsActive() => _powerSource.IsActive();

        public enum ChimeType
        {
            High,
            Low,
            HighLow
        }

        private sealed partial class WarningContext
        {
            public AuralWarningSystem Owner;
            public AircraftAdapter Aircraft;
        }
    }
}
