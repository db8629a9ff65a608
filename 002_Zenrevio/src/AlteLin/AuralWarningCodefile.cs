/*
 * Sets up the aircraft's aural warnings. These are a table of chime sounds keyed by chime type, a
 * gear warning and a takeoff configuration sound whose activation tests come from a shared warning
 * context, and an autopilot disconnect warning. Power for the manager comes from one of two
 * sources, chosen by a startup feature flag: a dedicated landing gear aural warning circuit
 * breaker, or an element of the aircraft's active mode directly. The autopilot disconnect sound is
 * active while its stopwatch runs, and the stopwatch starts once MarkDisconnected is called.
 */
namespace AlteLin
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using ObdeTro;

    internal partial class AuralWarningManager : Element
    {
        /// <summary>
        /// The index initializer assigns by key, so a repeated chime type would replace the earlier
        /// entry rather than throw. Each chime is given null for its activation test, where the
        /// warnings built in the constructor get one.
        /// </summary>
        public readonly Dictionary<ChimeType, AudioElement> SoundsByChime = new Dictionary<ChimeType, AudioElement>
        {
            [ChimeType.HILO] = new AudioElement(
                "High-Low Chime",
                "chime.wav",
                false,
                null,
                true,
                1),
            [ChimeType.LowChime] = new AudioElement(
                "Low Chime",
                "signs.wav",
                false,
                null,
                true,
                1),
            [ChimeType.HighChime] = new AudioElement(
                "High Chime",
                "chime_high.wav",
                false,
                null,
                true,
                1)
        };

        private readonly List<AudioElement> _sounds = new List<AudioElement>();
        private readonly Element _powerSource;
        private readonly Aircraft _aircraft;
        internal readonly AutopilotDisconnectWarning AutopilotDisconnect;
        private readonly CircuitBreaker _takeoffWarningCutoff;

        /// <summary>
        /// The manager counts as enabled exactly when its power source is, so with the feature flag
        /// off it follows the aircraft's active mode element directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool IsEnabled() => _powerSource.IsEnabled();

        public AuralWarningManager(Aircraft v) : base("Aural Warning")
        {
            // The context carries both the aircraft and this manager, so the activation tests
            // bound below can reach either of them.
            WarningContext context = new WarningContext();
            context.Aircraft = v;
            context.Owner = this;
            _aircraft = context.Aircraft;

            // The same flag decides both this source and the cutoff breaker below. With the flag
            // off, the cutoff field stays null, and any code reading it must allow for that.
            _powerSource = StartupHook.FeatureFlags.GearAuralEnabled
                ? CircuitBreaker.Create(
                    "Landing Gear Aural Warn",
                    EntityResolver.ToEntityId(GlobalEntityEnum.CB_P6_3_D18_GEAR_AURAL_WARN),
                    2d,
                    "P6-3 D18",
                    context.Aircraft.ActiveMode._zrDxgrHSlRbixPQIq4UdMizkcsk,
                    false,
                    EntityResolver.ToEntityId(GlobalEntityEnum.B_CB_P6_3_D18_GEAR_AURAL_WARN),
                    null,
                    true)
                : context.Aircraft.ActiveMode._zrDxgrHSlRbixPQIq4UdMizkcsk;

            _takeoffWarningCutoff = StartupHook.FeatureFlags.GearAuralEnabled
                ? new CircuitBreaker("Landing Gear TO Warning Cutoff",
                    EntityResolver.ToEntityId(GlobalEntityEnum.CB_P6_3_C18_TAKE_OFF_WARN_CUTOFF), 1d,
                    "P6-3 C18", false, EntityResolver.ToEntityId(GlobalEntityEnum.B_CB_P6_3_C18_TAKE_OFF_WARN_CUTOFF), null, true)
                : null;

            new AudioElement("Gear warning",
                "gear_warning.wav",
                true,
                new AudioElement.ActivationTest(context.IsGearWarnActive),
                true,
                1);

            new AudioElement("Takeoff Config",
                "takeoff_config.wav",
                true,
                new AudioElement.ActivationTest(context.IsTakeoffConfigActive),
                true,
                1);

            // The disconnect warning is handed the same power source the manager uses for
            // IsEnabled.
            AutopilotDisconnect = new AutopilotDisconnectWarning(
                "Autopilot Disconnect",
                "autopilot_disconnect.wav",
                _powerSource);
        }

        private sealed partial class WarningContext
        {

            [MethodImpl(MethodImplOptions.NoInlining)]
            public WarningContext()
            {
            }

            public AuralWarningManager Owner;
            public Aircraft Aircraft;
        }

        private sealed class SoundNameContext
        {

            [MethodImpl(MethodImplOptions.NoInlining)]
            public SoundNameContext()
            {
            }

            public string SoundName;
        }

        /// <summary>
        /// Underlying values follow declaration order: HighChime is 0, LowChime is 1 and HILO is 2.
        /// </summary>
        public enum ChimeType
        {
            HighChime,
            LowChime,
            HILO
        }
    }

    internal class AutopilotDisconnectWarning : Element
    {
        private bool _disconnected;
        private readonly Element _monitoredElement;
        private readonly Stopwatch _timer = new Stopwatch();

        /// <summary>
        /// Binds the warning's sound to IsTimerRunning, so the sound becomes active only after
        /// MarkDisconnected has started the stopwatch.
        /// </summary>
        internal AutopilotDisconnectWarning(string v, string w, Element x)
        {
            _monitoredElement = x;
            new AudioElement(v,
                w,
                true,
                new AudioElement.ActivationTest(IsTimerRunning),
                true,
                1);
        }

        /// <summary>
        /// Calling this again while the stopwatch runs does not reset it, because Stopwatch.Start
        /// on a running instance leaves the elapsed time counting on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MarkDisconnected()
        {
            _disconnected = true;
            _timer.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsTimerRunning() => _timer.IsRunning;
    }
}
