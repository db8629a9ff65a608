/*
 * Provides the aircraft's aural warnings: three chimes keyed by ChimeType, a gear warning, a
 * takeoff configuration warning and an autopilot disconnect tone, all fed from the gear warning
 * power. When circuit breakers are enabled, that power passes through a breaker, and a second
 * breaker is created for the takeoff warning cutoff. Sounds whose playback depends on aircraft
 * state get running checks bound to a WarningContext, which carries the aircraft and this system
 * to those callbacks. The system reports itself active exactly when its power source is.
 */
namespace Aircraft_Systems
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal partial class AuralWarningSystem : EntityBinding
    {
        public enum ChimeType : int
        {
            High = 0,
            Low = 1,
            HighLow = 2
        }

        public readonly Dictionary<AuralWarningSystem.ChimeType, GuardedExecution> Chimes;
        private List<GuardedExecution> sounds;
        private EntityBinding powerSource;
        private AircraftBridge aircraft;
        internal TimedInvocation autopilotDisconnect;
        private CircuitBreaker takeoffWarningCutoff;

        public AuralWarningSystem(AircraftBridge aircraft) : base("Aural Warning")
        {
            // Each ChimeType value maps to a single chime entry, so a lookup by any of the three
            // enum values always succeeds.
            this.Chimes = new Dictionary<AuralWarningSystem.ChimeType, GuardedExecution>
            {
                { AuralWarningSystem.ChimeType.HighLow, new GuardedExecution("High-Low Chime", "chime.wav", false, (GuardedExecution.RunningCheck) null, true) },
                { AuralWarningSystem.ChimeType.Low, new GuardedExecution("Low Chime", "signs.wav", false, (GuardedExecution.RunningCheck) null, true) },
                { AuralWarningSystem.ChimeType.High, new GuardedExecution("High Chime", "chime_high.wav", false, (GuardedExecution.RunningCheck) null, true) }
            };
            this.sounds = new List<GuardedExecution>();
            // The context is created before the sounds so that their running-check delegates can
            // be bound to its methods and read the aircraft later.
            AuralWarningSystem.WarningContext context = new AuralWarningSystem.WarningContext();
            context.Context = aircraft;
            context.Owner = this;
            // The context holds the constructor's aircraft, so this field and the context refer to
            // the same object.
            this.aircraft = context.Context;
            // With circuit breakers disabled, the gear warning power is used directly.
            this.powerSource = FeatureFlags.Current.CircuitBreakersEnabled ? (EntityBinding) CircuitBreaker.Create("Landing Gear Aural Warn", EntityLookup.Get(ObdeTro.GlobalEntityEnum.CB_P6_3_D18_GEAR_AURAL_WARN), 2, "P6-3 D18", context.Context.Core.GearWarningPower, false, EntityLookup.Get(ObdeTro.GlobalEntityEnum.B_CB_P6_3_D18_GEAR_AURAL_WARN), null) : (EntityBinding) context.Context.Core.GearWarningPower;
            // This stays null when circuit breakers are disabled, so any use of it must check for
            // null first.
            this.takeoffWarningCutoff = FeatureFlags.Current.CircuitBreakersEnabled ? new CircuitBreaker("Landing Gear TO Warning Cutoff", EntityLookup.Get(ObdeTro.GlobalEntityEnum.CB_P6_3_C18_TAKE_OFF_WARN_CUTOFF), 1, "P6-3 C18", false, EntityLookup.Get(ObdeTro.GlobalEntityEnum.B_CB_P6_3_C18_TAKE_OFF_WARN_CUTOFF), null) : (CircuitBreaker) null;
            GuardedExecution gearWarning = new GuardedExecution("Gear warning", "gear_warning.wav", true, new GuardedExecution.RunningCheck(context.IsGearWarningActive), true);
            GuardedExecution takeoffConfig = new GuardedExecution("Takeoff Config", "takeoff_config.wav", true, new GuardedExecution.RunningCheck(context.IsTakeoffConfigActive), true);
            // The autopilot disconnect tone is driven by the same power source that IsActive
            // reports.
            this.autopilotDisconnect = new TimedInvocation("Autopilot Disconnect", "autopilot_disconnect.wav", this.powerSource);
            return;
        }

        internal void PlaySound(GuardedExecution sound)
        {
            try
            {
                // Sounds are appended in call order, and the same sound may be added more than
                // once.
                this.sounds.Add(sound);
            }
            catch
            {
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool IsActive()
        {
            // Power state is read live on each call rather than stored.
            return this.powerSource.IsActive();
        }

        private sealed partial class WarningContext
        {
            /// <summary>
            /// Owner and Context are the fields the bound running checks read.
            /// </summary>
            public AuralWarningSystem Owner;
            public AircraftBridge Context;
        }
    }
}
