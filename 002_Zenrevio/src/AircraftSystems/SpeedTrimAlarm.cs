/*
 * Defines an aircraft system registered as "Speedtrim" that drives a caution-level speed trim
 * annunciator and holds what a speed trim check reads: two debounce timers, eight interpolation
 * tables, a failure message and many flight readings. Nearly every property and method is a
 * one-line call that gets a delegate from Module1.Invoke by integer key, casts it to the matching
 * private delegate type and passes this instance, so the logic runs outside this body. The
 * constructor builds all state first and, only when the callout-overhaul flag is set, hooks
 * trim-control and weather events that reach OnTrimChanged and the settle timer.
 */
namespace AircraftSystems;

using System.Runtime.CompilerServices;
using System.Diagnostics;

internal class SpeedTrimAlarm : AircraftSystem
{
    /// <summary>
    /// Set from the constructor's first argument. Control reads the trim control through it, so it
    /// must be assigned before Control is first used.
    /// </summary>
    private readonly AircraftAdapter _aircraft;

    private double? _previousTrim;
    /// <summary>
    /// Created in the constructor with 5000 and 10000. Weather condition changes restart
    /// _settleDelay.
    /// </summary>
    private DebounceTimer _shortDelay, _settleDelay;
    private bool _tripped;
    /// <summary>
    /// Pattern used by most members below: get a delegate by key, cast it to the named delegate
    /// type, call it with this. If the stored delegate does not match that type, the cast throws
    /// InvalidCastException on every read.
    /// </summary>
    private bool TrimState => ((TrimStateGetter)Module1.Invoke.Invoke(823))(this);
    private bool TrimActive => ((TrimActiveGetter)Module1.Invoke.Invoke(824))(this);
    private double ClimbRate => ((ClimbRateGetter)Module1.Invoke.Invoke(825))(this);
    /// <summary>
    /// Built with the same breakpoints from 80 to 300 and identical values from 190 upward. They
    /// differ only in the values given after 80, 100 and 160.
    /// </summary>
    private readonly InterpolationTable _scheduleHigh, _scheduleMid, _scheduleLow;
    private readonly InterpolationTable _flapOffsetTable, _speedFactorTable;
    /// <summary>
    /// The pitch and trim factor tables, like the speed factor table, list 0 then 1 in argument
    /// order. The Mach table lists 1 at .6 and 0 at .68, the reverse.
    /// </summary>
    private readonly InterpolationTable _pitchFactorTable, _trimFactorTable, _machFactorTable;

    [SimData]
    private bool HoldActive => ((HoldActiveGetter)Module1.Invoke.Invoke(826))(this);

    private bool _latched;
    private bool _logicEnabled;

    [SimData]
    private bool LowSpeed => ((LowSpeedGetter)Module1.Invoke.Invoke(827))(this);

    [SimData]
    private bool HighSpeed => ((HighSpeedGetter)Module1.Invoke.Invoke(828))(this);

    [SimData]
    private bool FlapsExtended => ((FlapsExtendedGetter)Module1.Invoke.Invoke(829))(this);

    [SimData]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsEnabled => true;

    [SimData]
    private bool GearDown => ((GearDownGetter)Module1.Invoke.Invoke(830))(this);

    [SimData]
    private bool SpoilersDeployed => ((SpoilersDeployedGetter)Module1.Invoke.Invoke(831))(this);

    [SimData]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool TrimAvailable => TrimReady;

    [SimData]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool AutoTrim { get => _autoTrim; set => ((AutoTrimSetter)Module1.Invoke.Invoke(832))(this, value); }
    private bool _autoTrim;

    [SimData]
    private bool AutoTrimActive => ((AutoTrimGetter)Module1.Invoke.Invoke(833))(this);

    private double? _trimOffsetOverride;

    [SimData]
    private double TrimOffset { get => ((TrimOffsetGetter)Module1.Invoke.Invoke(834))(this); [MethodImpl(MethodImplOptions.NoInlining)] set => _trimOffsetOverride = value; }

    private double? _maxTrimSpeedOverride;

    private double MachNumber => ((MachNumberGetter)Module1.Invoke.Invoke(835))(this);

    [SimData]
    private double Airspeed => ((AirspeedGetter)Module1.Invoke.Invoke(836))(this);

    [SimData]
    private double MaxTrimSpeed { get => ((MaxTrimSpeedGetter)Module1.Invoke.Invoke(837))(this); [MethodImpl(MethodImplOptions.NoInlining)] set => _maxTrimSpeedOverride = value; }

    [SimData]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private double UpperLimit => Limits.UpperLimit;

    private double? _minTrimSpeedOverride;
    private double MinTrimSpeed { get => ((MinTrimSpeedGetter)Module1.Invoke.Invoke(838))(this); [MethodImpl(MethodImplOptions.NoInlining)] set => _minTrimSpeedOverride = value; }

    [SimData]
    private double PitchAngle => ((PitchAngleGetter)Module1.Invoke.Invoke(839))(this);

    [SimData]
    private double RollAngle => ((RollAngleGetter)Module1.Invoke.Invoke(840))(this);

    [SimData]
    private double Altitude => ((AltitudeGetter)Module1.Invoke.Invoke(841))(this);

    [SimData]
    private bool OnGround => ((OnGroundGetter)Module1.Invoke.Invoke(842))(this);

    [SimData]
    private bool Stalled => ((StalledGetter)Module1.Invoke.Invoke(843))(this);

    [SimData]
    private bool Overspeed => ((OverspeedGetter)Module1.Invoke.Invoke(844))(this);

    [SimData]
    private bool Underspeed => ((UnderspeedGetter)Module1.Invoke.Invoke(845))(this);

    private double Elevator => ((ElevatorGetter)Module1.Invoke.Invoke(846))(this);

    [SimData]
    private bool TrimRunning => ((TrimRunningGetter)Module1.Invoke.Invoke(847))(this);

    [SimData]
    private double Stabilizer => ((StabilizerGetter)Module1.Invoke.Invoke(848))(this);

    [SimData]
    private double RudderPosition => ((RudderPositionGetter)Module1.Invoke.Invoke(849))(this);

    [SimData]
    private double Aileron => ((AileronGetter)Module1.Invoke.Invoke(850))(this);

    private double Throttle => ((ThrottleGetter)Module1.Invoke.Invoke(851))(this);

    private double SpeedBrake => ((SpeedBrakeGetter)Module1.Invoke.Invoke(852))(this);
    private double Flap => ((FlapGetter)Module1.Invoke.Invoke(853))(this);
    private double Gear => ((GearGetter)Module1.Invoke.Invoke(854))(this);

    [SimData]
    private double WindSpeed => ((WindSpeedGetter)Module1.Invoke.Invoke(855))(this);

    private TrimLimits Limits => ((TrimLimitsGetter)Module1.Invoke.Invoke(856))(this);

    [MethodImpl(MethodImplOptions.NoInlining)]
    private TrimControl Control => _aircraft.Trim.Control;

    [SimData]
    private double TrimRate => ((TrimRateGetter)Module1.Invoke.Invoke(857))(this);

    /// <summary>
    /// Built once in the constructor with message code 27, a null second argument and an empty
    /// final collection.
    /// </summary>
    private readonly AlarmMessage _failMessage;
    private int _trimStep;

    [SimData]
    private bool TrimLocked => ((TrimLockedGetter)Module1.Invoke.Invoke(858))(this);

    [SimData]
    private bool TrimReady => ((TrimReadyGetter)Module1.Invoke.Invoke(859))(this);

    private bool TrimOverride => ((TrimOverrideGetter)Module1.Invoke.Invoke(860))(this);
    private bool CanTrim() => ((CanTrimGetter)Module1.Invoke.Invoke(861))(this);

    public SpeedTrimAlarm(AircraftAdapter aj, AircraftSystem ak) : base("Speedtrim")
    {
        // Each DebounceTimer's stopwatch stays stopped until Restart is called on it.
        _shortDelay = new(5000);
        _settleDelay = new(10000);

        // Each schedule is handed seven breakpoints from 80 to 300. Only the high schedule has
        // positive values at 80 and 100: 2 and 1.5.
        _scheduleHigh = new(80, 2, 100, 1.5, 160, -1.78, 190, -4.03, 220, -5.82, 250, -6.9, 300, -7.45);
        _scheduleMid = new(80, 0, 100, 0, 160, -2.78, 190, -4.03, 220, -5.82, 250, -6.9, 300, -7.45);
        _scheduleLow = new(80, -1, 100, -1, 160, -2.78, 190, -4.03, 220, -5.82, 250, -6.9, 300, -7.45);

        // Values run -1.5, 0, 0, 0.5, 1.5, 1.5 over the listed keys 0 to 40, so the two end keys
        // repeat their neighbors' values where 1 and 5 share 0 and 15 and 40 share 1.5.
        _flapOffsetTable = new(0, -1.5, 1, 0, 5, 0, 10, 0.5, 15, 1.5, 40, 1.5);
        _speedFactorTable = new(60, 0, 80, 1);
        _pitchFactorTable = new(-4, 0, 1.5, 1);
        _trimFactorTable = new(-2.5, 0, -0.75, 1);
        _machFactorTable = new(.6, 1, .68, 0);

        // An alarm message with a single short code, 27, passed inside a MessageCodes.
        _failMessage = new("Speed trim fail", null, new MessageCodes(new short[] { 27 }), "Speed trim system failure.", "Trim", "Speed trim", []);
        // Must stay before the subscription below: Control dereferences _aircraft, and moving that
        // line above this one would throw NullReferenceException.
        _aircraft = aj;

        // The annunciator is not stored; this class keeps no reference to it. Its state is
        // supplied by GetIndicatorState through the source delegate, and it is tied to the second
        // constructor argument and the flight controls warning group.
        _ = new Annunciator("Speed Trim Fail", "SPEED TRIM", EntityLookup.GetEntity(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM), AlertLevel.Caution, ak,
            new Annunciator.IndicatorStateSource(GetIndicatorState), (AlarmGroup)WarningGroupMapper.Map(ZenreVio.warningGroupEnum.FLT_CONT));

        // Stored for later reads. The tables, timers, message and annunciator above are built
        // whether or not the flag is set.
        _logicEnabled = SimulationSettings.FeatureFlags.EnableCalloutOverhaul;
        if (!_logicEnabled)
            return;

        // Subscribes for the object's lifetime. No unsubscription appears in this class, so the
        // trim control and weather conditions keep this instance reachable.
        Control.StateChanged += OnTrimChanged;
        aj.Weather.Conditions.Changed += OnConditionsChanged;
    }

    private InterpolationTable BuildTrimTable(bool aj, double ak) => ((TrimTableBuilder)Module1.Invoke.Invoke(862))(this, aj, ak);

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnConditionsChanged() => _settleDelay.Restart();

    private void OnTrimChanged(bool aj) => ((TrimChangedHandler)Module1.Invoke.Invoke(863))(this, aj);

    private void RunTrimAction() => ((RunTrimActionHandler)Module1.Invoke.Invoke(864))(this);

    private void SetTrimStep(int aj) => ((SetTrimStepHandler)Module1.Invoke.Invoke(865))(this, aj);

    public override void Evaluate() => ((EvaluateHandler)Module1.Invoke.Invoke(866))(this);

    private CyvoTor.IndicatorState GetIndicatorState() => ((IndicatorStateGetter)Module1.Invoke.Invoke(867))(this);

    /// <summary>
    /// Holds a duration and a stopwatch. Restart begins timing from zero, and IsElapsed is answered
    /// through a delegate like the outer members.
    /// </summary>
    private class DebounceTimer(int aj)
    {
        private readonly int _durationMs = aj;
        /// <summary>
        /// A new Stopwatch is not running, so elapsed time stays zero until Restart is first
        /// called.
        /// </summary>
        private readonly Stopwatch _stopwatch = new();
        public bool IsElapsed => ((ElapsedCheck)Module1.Invoke.Invoke(868))(this);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Restart() => _stopwatch.Restart();

        private delegate bool ElapsedCheck(DebounceTimer timer);
    }

    /// <summary>
    /// One delegate type per forwarded member. Each takes the alarm first, then any extra
    /// parameters the member passes, and must match the signature cast at its call site.
    /// </summary>
    private delegate bool TrimStateGetter(SpeedTrimAlarm alarm);
    private delegate bool TrimActiveGetter(SpeedTrimAlarm alarm);
    private delegate double ClimbRateGetter(SpeedTrimAlarm alarm);
    private delegate bool HoldActiveGetter(SpeedTrimAlarm alarm);
    private delegate bool LowSpeedGetter(SpeedTrimAlarm alarm);
    private delegate bool HighSpeedGetter(SpeedTrimAlarm alarm);
    private delegate bool FlapsExtendedGetter(SpeedTrimAlarm alarm);
    private delegate bool GearDownGetter(SpeedTrimAlarm alarm);
    private delegate bool SpoilersDeployedGetter(SpeedTrimAlarm alarm);
    private delegate void AutoTrimSetter(SpeedTrimAlarm alarm, bool value);
    private delegate bool AutoTrimGetter(SpeedTrimAlarm alarm);
    private delegate double TrimOffsetGetter(SpeedTrimAlarm alarm);
    private delegate double MachNumberGetter(SpeedTrimAlarm alarm);
    private delegate double AirspeedGetter(SpeedTrimAlarm alarm);
    private delegate double MaxTrimSpeedGetter(SpeedTrimAlarm alarm);
    private delegate double MinTrimSpeedGetter(SpeedTrimAlarm alarm);
    private delegate double PitchAngleGetter(SpeedTrimAlarm alarm);
    private delegate double RollAngleGetter(SpeedTrimAlarm alarm);
    private delegate double AltitudeGetter(SpeedTrimAlarm alarm);
    private delegate bool OnGroundGetter(SpeedTrimAlarm alarm);
    private delegate bool StalledGetter(SpeedTrimAlarm alarm);
    private delegate bool OverspeedGetter(SpeedTrimAlarm alarm);
    private delegate bool UnderspeedGetter(SpeedTrimAlarm alarm);
    private delegate double ElevatorGetter(SpeedTrimAlarm alarm);
    private delegate bool TrimRunningGetter(SpeedTrimAlarm alarm);
    private delegate double StabilizerGetter(SpeedTrimAlarm alarm);
    private delegate double RudderPositionGetter(SpeedTrimAlarm alarm);
    private delegate double AileronGetter(SpeedTrimAlarm alarm);
    private delegate double ThrottleGetter(SpeedTrimAlarm alarm);
    private delegate double SpeedBrakeGetter(SpeedTrimAlarm alarm);
    private delegate double FlapGetter(SpeedTrimAlarm alarm);
    private delegate double GearGetter(SpeedTrimAlarm alarm);
    private delegate double WindSpeedGetter(SpeedTrimAlarm alarm);
    private delegate TrimLimits TrimLimitsGetter(SpeedTrimAlarm alarm);
    private delegate double TrimRateGetter(SpeedTrimAlarm alarm);
    private delegate bool TrimLockedGetter(SpeedTrimAlarm alarm);
    private delegate bool TrimReadyGetter(SpeedTrimAlarm alarm);
    private delegate bool TrimOverrideGetter(SpeedTrimAlarm alarm);
    private delegate bool CanTrimGetter(SpeedTrimAlarm alarm);
    /// <summary>
    /// Matches BuildTrimTable: the alarm, a bool and a double, returning an InterpolationTable.
    /// </summary>
    private delegate InterpolationTable TrimTableBuilder(SpeedTrimAlarm alarm, bool flag, double value);
    private delegate void TrimChangedHandler(SpeedTrimAlarm alarm, bool value);
    private delegate void RunTrimActionHandler(SpeedTrimAlarm alarm);
    private delegate void SetTrimStepHandler(SpeedTrimAlarm alarm, int step);
    private delegate void EvaluateHandler(SpeedTrimAlarm alarm);
    private delegate CyvoTor.IndicatorState IndicatorStateGetter(SpeedTrimAlarm alarm);
}
