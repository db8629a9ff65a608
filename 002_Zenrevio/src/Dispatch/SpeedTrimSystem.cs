/*
 * Works out the speed-trim state from overhead-panel and flight inputs, each read fresh through
 * Inputs.Read or Categories.Lookup rather than cached. The constructor builds the trim schedules,
 * gain tables, failure alarm and the panel's SPEED TRIM indicator. It subscribes to the
 * trim-enable and power-restored events only when the simulator reports speed trim as fitted.
 * Power restoration restarts a ten-second IntervalTimer. The setters of several properties store
 * into override fields, while their getters keep reading the live inputs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Dispatch
{
    #nullable enable

    internal partial class SpeedTrimSystem : IPanelHost
    {
        private readonly PilotInputBridge _bridge;
        private double? _previousDemand;
        /// <summary>
        /// Created with 5000 ms; it reports elapsed only after Restart has been called and more
        /// than five seconds have passed.
        /// </summary>
        private SpeedTrimSystem.IntervalTimer _shortTimer;
        /// <summary>
        /// Created with 10000 ms and restarted by PowerRestored, so IsElapsed stays false for ten
        /// seconds after each power restoration.
        /// </summary>
        private SpeedTrimSystem.IntervalTimer _powerUpTimer;
        private bool _wasActive;
        /// <summary>
        /// The three schedules use the same first numbers in each pair (80 to 300) and share
        /// identical second numbers from 190 upward; they differ only at 80, 100 and, for A, 160.
        /// </summary>
        private TrimTable _trimScheduleA;
        private TrimTable _trimScheduleB;
        private TrimTable _trimScheduleC;
        private TrimTable _flapTrimTable;
        private TrimTable _airspeedGainTable;
        private TrimTable _pitchGainTable;
        private TrimTable _stabilizerGainTable;
        private TrimTable _machGainTable;
        private bool _wasEngaged;
        private bool _isInstalled;
        private bool _isTrimSuspended;
        /// <summary>
        /// Written by the setters of ElevatorPosition, LastTrimDemand and PendingTrimDemand; none
        /// of those getters reads these fields back.
        /// </summary>
        private double? _elevatorPositionOverride;
        private double? _lastTrimDemandOverride;
        private double? _pendingTrimDemandOverride;
        private LookupResult _failureAlarm;
        private int _trimStepCount;

        [Monitored]
        private bool IsTrimInhibited => Categories.Lookup(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 0).sw0;

        [Monitored]
        private bool IsOverspeed => Inputs.Read(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 7).value > 0f;

        [Monitored]
        private bool IsUnderspeed => Inputs.Read(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 1).value > 0f;

        [Monitored]
        private bool IsStabilized => Inputs.Read(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 9).value > 0f;

        [Monitored]
        private bool IsSystemAvailable => true;

        [Monitored]
        private bool IsFlapsExtended
        {
            get
            {
                // When trim is inhibited, flaps are reported retracted before the pitch-trim slot
                // is even read.
                if (Categories.Lookup(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 0).sw0)
                {
                    return false;
                }
                // num is built from a plain value, so it is never null and the HasValue test below
                // never decides the result. The check reduces to value * 100 + 150 > 50, that is
                // value > -1: a value of -0.5 gives 100, which is true, and -1.2 gives 30, which
                // is false.
                float? num = new float?(Categories.Lookup(ObdeTro.GlobalEntityEnum.I_EF_PITCH_TRIM, 0).value);
                float? num2 = (num != null) ? new float?(num.GetValueOrDefault() * 100f) : null;
                return  !((num2 != null) ? new float?((float)((double)num2.GetValueOrDefault() + 150.0)) : null).HasValue || (double)((num2 != null) ? ((float?)((double)num2.GetValueOrDefault() + 150.0)) : null) > 50.0;
            }
        }

        [Monitored]
        private bool IsGearDown => Simulator.GearDown;

        [Monitored]
        private bool IsInLandingMode => this.IsLandingMode;

        [Monitored]
        private bool IsTrimSuspended
        {
            get => this._isTrimSuspended;
            set {
                // The green overhead output mirrors the flag as 1 or 0 every time it is set, even
                // when the value does not change.
                this._isTrimSuspended = value;
                Inputs.Write(ObdeTro.GlobalEntityEnum.O_OH_SPEED_TRIM_GREEN, 0, (short)(this._isTrimSuspended ? 1 : 0));
            }
        }

        [Monitored]
        private bool IsAutopilotEngaged => Inputs.Read(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 4).value > 0.5f;

        [Monitored]
        private double ElevatorPosition
        {
            // Reads the anti-ice input slot; the setter does not change what this getter returns.
            get => Inputs.Read(ObdeTro.GlobalEntityEnum.I_EC_ANTI_ICE, 0).value;
            set => _elevatorPositionOverride = new double?(value);
        }

        private double TrimAngle => (double)Inputs.Read(ObdeTro.GlobalEntityEnum.I_EF_FAC, 94).value;

        [Monitored]
        private double IndicatedAirspeed => (double)Categories.Lookup(ObdeTro.GlobalEntityEnum.I_EF_FAC, 0).value;

        [Monitored]
        private double LastTrimDemand
        {
            get => (double)Inputs.Read(ObdeTro.GlobalEntityEnum.I_EF_FAC, 9).value;
            set => _lastTrimDemandOverride = new double?(value);
        }

        [Monitored]
        private double TrimSettingValue => Settings.Value;

        private double PendingTrimDemand
        {
            get => Inputs.Read(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 3).value;
            set => _pendingTrimDemandOverride = new double?(value);
        }

        [Monitored]
        private double AlphaLimit => Categories.Lookup(ObdeTro.GlobalEntityEnum.I_CDU_SPEED_REF, 0).value + 38.0f;

        [Monitored]
        private double PitchRate => (double)Categories.Lookup(ObdeTro.GlobalEntityEnum.I_CDU_SPEED_REF, 0).value;

        [Monitored]
        private double AltitudeRate => (double)Categories.Lookup(ObdeTro.GlobalEntityEnum.I_CDU_SPEED_REF, 0).value - 18.0;

        [Monitored]
        private bool IsOnGround
        {
            get
            {
                // Any one of slots 8, 11, 13 or 16 having sw0 set marks the aircraft as on the
                // ground. IsFaultLatched instead needs all four of those slots, and tests values
                // rather than flags.
                if (Categories.Lookup(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 8).sw0)
                    return true;
                if (Categories.Lookup(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 11).sw0)
                    return true;
                if (Categories.Lookup(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 13).sw0)
                    return true;
                return Categories.Lookup(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 16).sw0;
            }
        }

        [Monitored]
        private bool IsSpeedbrakeDeployed => Categories.Lookup(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 8).value > 0.0f;

        [Monitored]
        private bool IsThrottleIdle => (Simulator.LeftThrottle.IsIdle || Simulator.RightThrottle.IsIdle) && this.IsHighLift;

        [Monitored]
        private bool IsHighLift
        {
            get {
                // Overall this is true when slot 8 is above zero, or when any of slots 11, 13 or
                // 16 is above 0.5. For example, slot 8 = 0 with slot 13 = 1 returns true from this
                // branch, while all four at 0 fall through to false.
                if (Inputs.Read(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 8).value <= 0.0f && 
                    (Inputs.Read(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 11).value > 0.5f || 
                    Inputs.Read(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 13).value > 0.5f || 
                    Inputs.Read(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 16).value > 0.5f))
                    return true;
                return Inputs.Read(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 8).value > 0.0f;
            }
        }

        private double TrimLowerLimit => Categories.Lookup(ObdeTro.GlobalEntityEnum.I_EF_ANTI_LOAD, 0).value;

        [Monitored]
        private bool IsSpeedTrimAvailable => Categories.Lookup(ObdeTro.GlobalEntityEnum.I_EF_STALL, 0).value == 1.0f;

        [Monitored]
        private double TrimUpperLimit => Categories.Lookup(ObdeTro.GlobalEntityEnum.I_EF_IAS, 0).value;

        [Monitored]
        private double ThrustOffset => (double)Categories.Lookup(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 23).value;

        [Monitored]
        private double StabilizerPosition => (double)Categories.Lookup(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 22).value;

        private double FlapAngle => (double)Categories.Lookup(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 4).value;

        private double GearHeight => (double)Categories.Lookup(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 5).value;

        private double MachLimit => (double)Categories.Lookup(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 6).value;

        private double CgPosition => (double)Categories.Lookup(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 7).value;

        [Monitored]
        private double WeightFactor => Inputs.Read(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 9).value;

        private ITrimSettings Settings => _bridge.Clock.TrimSettings;

        private ITrimEvents TrimEvents => _bridge.Brake.TrimEvents;

        [Monitored]
        private double TrimCommand => (double)Categories.Lookup(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 2).value;

        [Monitored]
        private bool IsAutoThrottleActive => Inputs.Read(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 10).value > 0f;

        [Monitored]
        private bool IsLandingMode => Inputs.Read(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 24).value > 0.0f && Inputs.Read(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 23).value > 0.0f;

        private bool IsFaultLatched()
        {
            // Requires all four slots together, whereas IsOnGround is satisfied by any single one
            // of them.
            return Categories.Lookup(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 8).value > 0.0f && Categories.Lookup(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 11).value > 0.5f && 
                Categories.Lookup(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 13).value > 0.5f && Categories.Lookup(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM, 16).value > 0.5f;
        }

        public SpeedTrimSystem(PilotInputBridge bridge, IPanelHost panelHost) : base("Speedtrim")
        {
            _shortTimer = new SpeedTrimSystem.IntervalTimer(5000);
            _powerUpTimer = new SpeedTrimSystem.IntervalTimer(10000);
            // Each array is a flat run of number pairs, with the first number of each pair
            // ascending.
            _trimScheduleA = new TrimTable(new double[] { 80, 2, 100, 1.5, 160, -1.78, 190, -4.03, 220, -5.82, 250, -6.9, 300, -7.45 });
            _trimScheduleB = new TrimTable(new double[] { 80, 0, 100, 0, 160, -2.78, 190, -4.03, 220, -5.82, 250, -6.9, 300, -7.45 });
            _trimScheduleC = new TrimTable(new double[] { 80, -1, 100, -1, 160, -2.78, 190, -4.03, 220, -5.82, 250, -6.9, 300, -7.45 });
            _flapTrimTable = new TrimTable(new double[] { 0, -1.5, 1, 0, 5, 0, 10, 0.5, 15, 1.5, 40, 1.5 });
            // Each gain table holds two pairs. The Mach table runs from 1 at 0.6 down to 0 at
            // 0.68, the opposite direction to the other three.
            _airspeedGainTable = new TrimTable(new double[] { 60, 0, 80, 1 });
            _pitchGainTable = new TrimTable(new double[] { -4, 0, 1.5, 1 });
            _stabilizerGainTable = new TrimTable(new double[] { -2.5, 0, -0.75, 1 });
            _machGainTable = new TrimTable(new double[] { 0.6, 1, 0.68, 0 });
            _failureAlarm = new LookupResult("Speed trim fail", (BeldaLor.GlobalEntityId)null, new AlarmCodeSet(new short[] { 27 }), "Speed trim system failure.", "Trim", "Speed trim", Array.Empty<Sequencing>());
            // _bridge must be assigned before TrimEvents is used below, because that property
            // reads _bridge.Brake.
            _bridge = bridge;
            // The indicator is constructed but not stored in any field; it takes Categories.Lookup
            // and GetTrimState as delegates for its state.
            new ColoredIndicator("Speed Trim Fail", "SPEED TRIM", EntityIds.FromEnum(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM), Categories.Lookup, panelHost, new ColoredIndicator.StateGetter(GetTrimState), (IEventSource)WarningGroups.Get(ZenreVio.warningGroupEnum.FLT_CONT));
            _isInstalled = Simulator.Instance.HasSpeedTrim;
            // When speed trim is not fitted, the constructor returns early, so neither event
            // handler is subscribed and the power-up timer is never restarted.
            if (!_isInstalled)
            {
                return;
            }
            TrimEvents.SystemEnabledChanged += OnSystemEnabledChanged;
            bridge.Electrical.Bus.PowerRestored += PowerRestored;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PowerRestored()
        {
            _powerUpTimer.Restart();
        }

        private class IntervalTimer
        {
            private readonly int _intervalMs;

            public bool IsElapsed => _stopwatch.ElapsedMilliseconds > (long)this._intervalMs;
            private readonly Stopwatch _stopwatch = new Stopwatch();

            public IntervalTimer(int intervalMs)
            {
                _intervalMs = intervalMs;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Restart()
            {
                // Zeroes the elapsed time and starts counting again, so any earlier elapsed state
                // is cleared.
                _stopwatch.Restart();
            }
        }
    }
    #nullable disable
}
