/*
 * Models the aircraft's speed trim failure: it holds the trim, speed, flap and Mach lookup tables,
 * two elapsed timers and a fault report, and registers an overhead SPEED TRIM indicator light. The
 * aircraft is reached through a stored model, and the flight control computer and trim controls
 * are looked up through it on every access. Trim-change and monitor-reset events are subscribed
 * only when the enhanced speed trim variant flag is set; a reset then restarts the ten-second
 * timer.
 */
using System;
using System.Diagnostics;

namespace AircraftSystems
{
    internal partial class SpeedTrimFault : SourceLink
    {
        private AircraftModel _aircraft;
        private double? _targetTrim;
        /// <summary>
        /// Built with a 5000 interval; the ten-second timer below is built with 10000 and restarted
        /// by OnReset.
        /// </summary>
        private ElapsedTimer _fiveSecondTimer;
        private ElapsedTimer _tenSecondTimer;
        private bool _trimActive;
        private BreakpointCurve _speedCurveA;
        private BreakpointCurve _speedCurveB;
        private BreakpointCurve _speedCurveC;
        private BreakpointCurve _flapCurve;
        private BreakpointCurve _speedFactorCurve;
        private BreakpointCurve _trimFactorCurve;
        private BreakpointCurve _lowerTrimFactorCurve;
        private BreakpointCurve _machFactorCurve;
        private bool _isEngaged;
        private bool _enhancedLogic;
        private bool _latched;
        private double? _rateOverride;
        private double? _temperatureOverride;
        private double? _offsetOverride;
        private FaultReport _failure;
        private int _step;

        /// <summary>
        /// Exposed for binding and hard-wired to report the system as available.
        /// </summary>
        [Bindable]
        private bool IsAvailable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Re-exposes IsHeld under its own bindable name.
        /// </summary>
        [Bindable]
        private bool IsHeldIndication
        {
            get
            {
                return IsHeld;
            }
        }

        [Bindable]
        private double RollAngle
        {
            get
            {
                return FlightComputer.RollAngle;
            }
        }

        /// <summary>
        /// Dereferences _aircraft on each read, so it and TrimControls fail until the constructor
        /// has assigned _aircraft.
        /// </summary>
        private FlightControlComputer FlightComputer
        {
            get
            {
                return _aircraft.Computers.FlightControlComputer;
            }
        }

        private TrimControls TrimControls
        {
            get
            {
                return _aircraft.Controls.TrimControls;
            }
        }

        public SpeedTrimFault(AircraftModel aircraft, SourceLink parent) : base("Speedtrim")
        {
            _fiveSecondTimer = new ElapsedTimer(5000);
            _tenSecondTimer = new ElapsedTimer(10000);
            // The three speed tables share every entry from 190 onward and differ only in the
            // values paired with 80, 100 and 160.
            _speedCurveA = new BreakpointCurve(new double[] { 80d, 2d, 100d, 1.5, 160d, -1.78, 190d, -4.03, 220d, -5.82, 250d, -6.9, 300d, -7.45 });
            _speedCurveB = new BreakpointCurve(new double[] { 80d, 0d, 100d, 0d, 160d, -2.78, 190d, -4.03, 220d, -5.82, 250d, -6.9, 300d, -7.45 });
            _speedCurveC = new BreakpointCurve(new double[] { 80d, -1d, 100d, -1d, 160d, -2.78, 190d, -4.03, 220d, -5.82, 250d, -6.9, 300d, -7.45 });
            _flapCurve = new BreakpointCurve(new double[] { 0d, -1.5, 1d, 0d, 5d, 0d, 10d, 0.5, 15d, 1.5, 40d, 1.5 });
            _speedFactorCurve = new BreakpointCurve(new double[] { 60d, 0d, 80d, 1d });
            _trimFactorCurve = new BreakpointCurve(new double[] { -4d, 0d, 1.5, 1d });
            _lowerTrimFactorCurve = new BreakpointCurve(new double[] { -2.5, 0d, -0.75, 1d });
            _machFactorCurve = new BreakpointCurve(new double[] { 0.6, 1d, 0.68, 0d });
            // Carries the single fault code 27 and no failure conditions.
            _failure = new FaultReport("Speed trim fail", null, new FaultCodes(new short[] { 27 }), "Speed trim system failure.", "Trim", "Speed trim", Array.Empty<FailureCondition>());
            _aircraft = aircraft;
            // The light is not kept in a field; it reads its state through the GetIndicatorState
            // delegate.
            new IndicatorLight("Speed Trim Fail", "SPEED TRIM", EntityLookup.Get(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM), AnnunciatorPanel.Overhead, parent, new IndicatorLight.StateGetter(GetIndicatorState), WarningGroupProvider.Get(ZenreVio.warningGroupEnum.FLT_CONT));
            _enhancedLogic = FeatureSwitches.VariantFlags.EnhancedSpeedTrim;
            // Without the enhanced flag the constructor stops here, so neither event handler is
            // attached and OnReset never runs.
            if (!_enhancedLogic)
            {
                return;
            }
            // Must follow the _aircraft assignment, because TrimControls reads through it.
            TrimControls.TrimChanged += OnTrimChanged;
            aircraft.Systems.Monitor.Reset += OnReset;
        }

        private void OnReset()
        {
            _tenSecondTimer.Restart();
        }

        /// <summary>
        /// Pairs a fixed interval with a Stopwatch; Restart zeroes and starts the stopwatch, so
        /// elapsed time counts from the latest restart.
        /// </summary>
        private class ElapsedTimer
        {
            private readonly int _interval;
            private readonly Stopwatch _stopwatch = new Stopwatch();

            public ElapsedTimer(int interval)
            {
                _interval = interval;
            }

            public void Restart()
            {
                _stopwatch.Restart();
            }
        }
    }
}
