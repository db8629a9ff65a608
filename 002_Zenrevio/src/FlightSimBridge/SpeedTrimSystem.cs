/*
 * Builds the speed-trim subsystem: two timers, seven-breakpoint trim schedules, a flap trim curve,
 * two-point factor curves, a failure alert and an overhead indicator tied to the parent system.
 * Data-point properties report status and take target, rate and offset values, which are stored as
 * nullable overrides. When configuration enables the system, the constructor subscribes to
 * elevator-trim changes and to a model event that restarts the reset timer. The aircraft model
 * must be stored before the event wiring, because the ElevatorTrim property reads through it.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace FlightSimBridge
{
    internal partial class SpeedTrimSystem : BaseSystem
    {
        /// <summary>
        /// Pairs a duration in milliseconds, fixed at construction, with a Stopwatch. Restarting
        /// sets elapsed time back to zero and keeps the watch running.
        /// </summary>
        private class ElapsedTimer
        {
            private readonly int durationMs;

            private readonly Stopwatch stopwatch = new Stopwatch();

            public ElapsedTimer(int duration)
            {
                durationMs = duration;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void ResetStopwatch()
            {
                stopwatch.Restart();
            }
        }

        private AircraftModel aircraft;

        private double? previousTrimValue;

        private ElapsedTimer armDelayTimer;

        private ElapsedTimer resetTimer;

        private bool trimActive;

        private InterpolationTable trimScheduleHigh;

        private InterpolationTable trimScheduleMid;

        private InterpolationTable trimScheduleLow;

        private InterpolationTable flapsTrimCurve;

        private InterpolationTable speedFactorCurve;

        private InterpolationTable pitchFactorCurve;

        private InterpolationTable climbFactorCurve;

        private InterpolationTable machFactorCurve;

        private bool wasInhibited;

        private bool enabled;

        private bool trimOverride;

        /// <summary>
        /// The three override fields stay null until their setter-only properties below are
        /// assigned.
        /// </summary>
        private double? trimTargetOverride;

        private double? trimRateOverride;

        private double? trimOffsetOverride;

        private FailureAlert speedTrimFailure;

        private int trimMode;

        [DataPoint]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SpeedTrimAvailable => true;

        [DataPoint]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IdleThrustActive => ThrustIdle;

        [DataPoint]
        private bool TrimOverrideActive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return trimOverride;
            }
        }

        [DataPoint]
        private double TrimTarget
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Set-only, so a data-point write becomes a non-null target override.
                trimTargetOverride = new double?(value);
            }
        }

        [DataPoint]
        private double TrimRate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                trimRateOverride = new double?(value);
            }
        }

        /// <summary>
        /// Read through Autoslats on every access, so it gives the current value rather than a
        /// stored copy.
        /// </summary>
        [DataPoint]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double AutoslatPosition => Autoslats._ha8ds9led65QuCZxAuJeiVmstDl;

        private double TrimOffset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                trimOffsetOverride = new double?(value);
            }
        }

        private AutoslatState Autoslats
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Resolved from aircraft on each call, so aircraft must already be set.
                return aircraft._jJhtbAWCDO8RQM3XlF3Shz9FESI._s6fibnxBogqG7qSO7ASstQY7alc;
            }
        }

        private ElevatorTrimSystem ElevatorTrim
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return aircraft._IWrGDfjL2lU0p8RDveRKG3J06tf._RuumFs0eR9rVGbvuI6UtbhlPeFB;
            }
        }

        public SpeedTrimSystem(AircraftModel model, BaseSystem parent)
            : base("Speedtrim")
        {
            // The arm delay is 5000 ms (5 s) and the reset timer 10000 ms (10 s).
            armDelayTimer = new ElapsedTimer(5000);
            resetTimer = new ElapsedTimer(10000);
            // Seven breakpoint pairs each. The high, mid and low schedules differ only at 80, 100
            // and 160, for example 2.0, 0.0 and -1.0 at 80. From 190 upward they share the same
            // values.
            trimScheduleHigh = new InterpolationTable(new double[14]
            {
                80.0, 2.0, 100.0, 1.5, 160.0, -1.78, 190.0, -4.03, 220.0, -5.82,
                250.0, -6.9, 300.0, -7.45
            });
            trimScheduleMid = new InterpolationTable(new double[14]
            {
                80.0, 0.0, 100.0, 0.0, 160.0, -2.78, 190.0, -4.03, 220.0, -5.82,
                250.0, -6.9, 300.0, -7.45
            });
            trimScheduleLow = new InterpolationTable(new double[14]
            {
                80.0, -1.0, 100.0, -1.0, 160.0, -2.78, 190.0, -4.03, 220.0, -5.82,
                250.0, -6.9, 300.0, -7.45
            });
            // At 0 it gives -1.5, at 1 and 5 it gives 0.0, at 10 it gives 0.5, and at both 15 and
            // 40 it gives 1.5.
            flapsTrimCurve = new InterpolationTable(new double[12]
            {
                0.0, -1.5, 1.0, 0.0, 5.0, 0.0, 10.0, 0.5, 15.0, 1.5,
                40.0, 1.5
            });
            // Each two-point curve runs between 0 and 1. The speed factor goes from 0 at 60 to 1
            // at 80, while the mach curve is reversed, going from 1 at 0.6 to 0 at 0.68.
            speedFactorCurve = new InterpolationTable(new double[4] { 60.0, 0.0, 80.0, 1.0 });
            pitchFactorCurve = new InterpolationTable(new double[4] { -4.0, 0.0, 1.5, 1.0 });
            climbFactorCurve = new InterpolationTable(new double[4] { -2.5, 0.0, -0.75, 1.0 });
            machFactorCurve = new InterpolationTable(new double[4] { 0.6, 1.0, 0.68, 0.0 });
            speedTrimFailure = new FailureAlert("Speed trim fail", EntityLookup._g01YZCHUtaiaFGO1yFcHIhDbWOW(GlobalEntityEnum.F_SPEED_TRIM), new AlertCode(new short[1] { 27 }), "Speed trim system failure.", "Trim", "Speed trim");
            aircraft = model;
            new _jtmCis4g3PlxhzG1xTojB6LJFOT("Speed Trim Fail", "SPEED TRIM", EntityLookup._g01YZCHUtaiaFGO1yFcHIhDbWOW(GlobalEntityEnum.I_OH_SPEED_TRIM), Availability._SrzF1tW8A1uagFt49PRW3bCjG3q, parent, new _jtmCis4g3PlxhzG1xTojB6LJFOT.IndicatorStateGetter(GetIndicatorState), (WarningGroup)WarningGroupLookup._bk9dpaapyFlCOKjjKlm7Y2CVUG8(ZenreVio.warningGroupEnum.FLT_CONT));
            enabled = ConfigValues._gbr2zlSZVwG2jdGgDMDAdOO2JVn._9LyvIZB8G1cuDIvzaJUewxpfEOi;
            // When disabled, no handlers are attached, so trim changes and the model event never
            // reach this system.
            if (enabled)
            {
                ElevatorTrim.OnTrimChanged += OnElevatorTrimChanged;
                model._2Zy9cFeQTzjshQ3IdgwixKxgIgj._A47TY4qBmzBYf2L47HQF57TqZ8U._eXHCWqnvOMPkS4USlyrJTAE8qPe += RestartResetTimer;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestartResetTimer()
        {
            resetTimer.ResetStopwatch();
        }
    }
}
