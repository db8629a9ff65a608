using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BeldaLor.Zentenor429;

internal partial class SmydIndicator : Element
{
    [DisplayText]
    public bool IsActive
    {
        get
        {
            // Each dispatched getter fetches a delegate by number and casts it to the named
            // delegate type. If the fetched delegate's signature differs from that type, the cast
            // throws InvalidCastException.
            return ((IsPoweredGetter)Module1.Invoke.Invoke(3673)).Invoke(this);
        }
    }

    [DisplayText]
    public double Speed
    {
        // NoInlining keeps this getter as its own method rather than letting the JIT fold it into
        // callers.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // This reads the aircraft's current airspeed with no filtering. SpeedTape.Speed reads
            // through this getter.
            return this.aircraft.AirSpeed;
        }
    }

    [DisplayText]
    public bool IsReady
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // This mirrors the element's visibility, so hiding the element also makes the unit
            // report not ready.
            return this.IsVisible;
        }
    }

    [DisplayText]
    public bool IsEngaged
    {
        get
        {
            return ((IsEngagedGetter)Module1.Invoke.Invoke(3674)).Invoke(this);
        }
    }

    [DisplayText]
    public bool IsArmed
    {
        get
        {
            return ((IsArmedGetter)Module1.Invoke.Invoke(3675)).Invoke(this);
        }
    }

    [DisplayText]
    public bool IsValid
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // Validity is taken from the aircraft as a whole, not from this side alone.
            return this.aircraft.IsDataValid();
        }
    }

    [DisplayText]
    public int SelectedIndex
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.aircraft.GetSelectedIndex();
        }
    }

    [DisplayText]
    public double TableValue
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // SelectedIndex comes from the aircraft and is used directly as an array index. A
            // value outside TableData.Values makes this getter throw IndexOutOfRangeException.
            return TableData.Values[this.SelectedIndex];
        }
    }

    [DisplayText]
    public bool IsWarning
    {
        get
        {
            return ((IsWarningGetter)Module1.Invoke.Invoke(3676)).Invoke(this);
        }
    }

    [DisplayText]
    public bool IsSimulated
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // Only the enabled state is read here; the elapsed time plays no part.
            return this.simulationTimer.IsEnabled;
        }
    }

    [DisplayText]
    public double Bias
    {
        get
        {
            return ((BiasGetter)Module1.Invoke.Invoke(3677)).Invoke(this);
        }
    }

    [DisplayText]
    public double Offset
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.aircraft.Offset;
        }
    }

    [DisplayText]
    public double Gain
    {
        get
        {
            return ((GainGetter)Module1.Invoke.Invoke(3678)).Invoke(this);
        }
    }

    [DisplayText]
    public double MinValue
    {
        get
        {
            return ((MinValueGetter)Module1.Invoke.Invoke(3679)).Invoke(this);
        }
    }

    [DisplayText]
    public bool IsLocked
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // This always returns false, so anything that gates on IsLocked never takes its locked
            // path.
            return false;
        }
    }

    [DisplayText]
    public double Threshold2
    {
        get
        {
            return ((ThresholdGetter)Module1.Invoke.Invoke(3680)).Invoke(this);
        }
    }

    [DisplayText]
    public double Ceiling
    {
        get
        {
            return ((CeilingGetter)Module1.Invoke.Invoke(3681)).Invoke(this);
        }
    }

    [DisplayText]
    public double Floor
    {
        get
        {
            return ((FloorGetter)Module1.Invoke.Invoke(3682)).Invoke(this);
        }
    }

    [DisplayText]
    public double Slope
    {
        get
        {
            return ((SlopeGetter)Module1.Invoke.Invoke(3683)).Invoke(this);
        }
    }

    [DisplayText]
    public double Tolerance
    {
        get
        {
            return ((ToleranceGetter)Module1.Invoke.Invoke(3684)).Invoke(this);
        }
    }

    [DisplayText]
    public double TableThreshold
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // thresholdIndex is 3 and nothing in this class changes it, so TableData.Thresholds
            // must hold at least four entries for this getter to return.
            return TableData.Thresholds[this.thresholdIndex];
        }
    }

    [DisplayText]
    public double Delay
    {
        get
        {
            return ((DelayGetter)Module1.Invoke.Invoke(3685)).Invoke(this);
        }
    }

    [DisplayText]
    public double Rate
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.aircraft.GetVerticalRate();
        }
    }

    [DisplayText]
    public double Damping
    {
        get
        {
            return ((RateGetter)Module1.Invoke.Invoke(3686)).Invoke(this);
        }
    }

    [DisplayText]
    public double Scale3
    {
        get
        {
            return ((DampingGetter)Module1.Invoke.Invoke(3687)).Invoke(this);
        }
    }

    [DisplayText]
    public double Limit
    {
        get
        {
            return ((ScaleGetter)Module1.Invoke.Invoke(3688)).Invoke(this);
        }
    }

    [DisplayText]
    public double CurrentValue
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // This exposes the public RawValue field. It holds whatever was last written to it,
            // and 0 before the first write.
            return this.RawValue;
        }
    }

    [DisplayText]
    public double Correction
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // This always returns 0, so adding Correction to a value never changes it.
            return 0;
        }
    }

    [DisplayText]
    public double Deviation
    {
        get
        {
            return ((LimitGetter)Module1.Invoke.Invoke(3689)).Invoke(this);
        }
    }

    [DisplayText]
    public double Weight
    {
        get
        {
            return ((DeviationGetter)Module1.Invoke.Invoke(3690)).Invoke(this);
        }
    }

    [DisplayText]
    public double Phase
    {
        get
        {
            return ((WeightGetter)Module1.Invoke.Invoke(3691)).Invoke(this);
        }
    }

    [DisplayText]
    public bool IsPressed
    {
        get
        {
            return ((IsPressedGetter)Module1.Invoke.Invoke(3692)).Invoke(this);
        }
    }

    [DisplayText]
    public bool IsCalibrated
    {
        get
        {
            return ((IsCalibratedGetter)Module1.Invoke.Invoke(3693)).Invoke(this);
        }
    }

    [DisplayText]
    public bool IsBlinking
    {
        get
        {
            return ((IsBlinkingGetter)Module1.Invoke.Invoke(3694)).Invoke(this);
        }
    }

    [DisplayText]
    public bool IsDisplayed
    {
        get
        {
            return ((IsDisplayedGetter)Module1.Invoke.Invoke(3695)).Invoke(this);
        }
    }

    [DisplayText]
    public bool IsMonitored
    {
        get
        {
            return ((IsMonitoredGetter)Module1.Invoke.Invoke(3696)).Invoke(this);
        }
    }

    [DisplayText]
    public bool IsSuppressed
    {
        get
        {
            return ((IsSuppressedGetter)Module1.Invoke.Invoke(3697)).Invoke(this);
        }
    }

    [DisplayText]
    public double Input
    {
        get
        {
            return ((PhaseGetter)Module1.Invoke.Invoke(3698)).Invoke(this);
        }
    }

    [DisplayText]
    public double Output
    {
        get
        {
            return ((InputGetter)Module1.Invoke.Invoke(3699)).Invoke(this);
        }
    }

    [DisplayText]
    public double ScaledInput
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // This applies the unit's filter to the current Input each time it is read. Two reads
            // in a row can differ if the filter keeps state.
            return this.ApplyFilter(this.Input);
        }
    }

    [DisplayText]
    public double Gradient
    {
        get
        {
            return ((GradientGetter)Module1.Invoke.Invoke(3700)).Invoke(this);
        }
    }

    [DisplayText]
    public double Intercept
    {
        get
        {
            return ((InterceptGetter)Module1.Invoke.Invoke(3701)).Invoke(this);
        }
    }

    /// <summary>
    /// Builds one side's computer. The isLeft flag picks the display name ("SMYD left" or "SMYD
    /// right") and the side used for the fault annotation and the FMC power-failure lookup.
    /// </summary>
    internal SmydIndicator(Aircraft aircraft, bool isLeft, Element[] subsystems, Element monitoredElement, StallTest stallTest) : base("SMYD " + (isLeft ? "left" : "right"))
    {
        // The aircraft and isLeft must be assigned before the child elements are built.
        // PliIndicator and SpeedTape read smyd.isLeft for their names, and SpeedTape reads
        // smyd.aircraft for the FMC lookup.
        this.aircraft = aircraft;
        this.isLeft = isLeft;
        this.subsystems = subsystems;
        // Construct the children only after the fields above are set. Moving these lines earlier
        // would give the children a null aircraft and the default isLeft of false.
        this.pli = new PliIndicator(this);
        this.speedTape = new SpeedTape(this);
        // The monitor watches the element passed in as monitoredElement, which the caller
        // supplies.
        this.statusIndicator = new StatusMonitor(this, monitoredElement);
        // The stall test is stored here for later use and is not started or touched in the
        // constructor.
        this.stallTest = stallTest;
        // Registers a per-side failure, named "SMYD Left Fault" or "SMYD Right Fault", with the
        // description "SMYD left has failed" or "SMYD right has failed". It has no failure
        // conditions attached.
        base.NotifyAnnotation(new NetworkElement("SMYD " + (isLeft ? "Left" : "Right") + " Fault", null, new CyvoTor.ATA(new short[]
        {
            34
        }), "SMYD " + (isLeft ? "left" : "right") + " has failed", "SMYD", isLeft ? "Left" : "Right", Array.Empty<Interop.GenerationMode>()));
        // Every constructed unit is added to the static list, and nothing in this class removes
        // entries. Constructing a third unit therefore makes AreBothSidesActive false.
        SmydIndicator.instances.Add(this);
    }

    public static DataStruct[] ReadLabels(DataLabelsEnum label)
    {
        return ((ReadLabelsFunc)Module1.Invoke.Invoke(3702)).Invoke(label);
    }

    public double ApplyFilter(double value)
    {
        return ((ApplyFilterFunc)Module1.Invoke.Invoke(3703)).Invoke(this, value);
    }

    /// <summary>
    /// The invert flag is passed through unchanged to the dispatched filter.
    /// </summary>
    public double ApplyFilterWithInversion(double value, bool invert)
    {
        return ((ApplyFilterWithInversionFunc)Module1.Invoke.Invoke(3704)).Invoke(this, value, invert);
    }

    /// <summary>
    /// Returns a unit by index through dispatch. This class does not show how the index maps to the
    /// left or right side.
    /// </summary>
    public static SmydIndicator GetUnit(int index)
    {
        return ((UnitFactory)Module1.Invoke.Invoke(3705)).Invoke(index);
    }

    /// <summary>
    /// Called with the elapsed time for each step. The work is done by the dispatched action.
    /// </summary>
    public override void FlushBuffers(double elapsed)
    {
        ((SetLevelAction)Module1.Invoke.Invoke(3706)).Invoke(this, elapsed);
    }

    public override void OnClose()
    {
        ((UpdateAction)Module1.Invoke.Invoke(3707)).Invoke(this);
    }

    private Aircraft aircraft;

    private bool isLeft;

    /// <summary>
    /// This index selects the entry read by TableThreshold.
    /// </summary>
    private int thresholdIndex = 3;

    /// <summary>
    /// IsSimulated reports whether this timer is enabled, not whether it has elapsed.
    /// </summary>
    private ElapsedTimer simulationTimer = new ElapsedTimer(30000);

    internal SmydIndicator.PliIndicator pli;

    internal SmydIndicator.StatusMonitor statusIndicator;

    private StallTest stallTest;

    public SmydIndicator.SpeedTape speedTape;

    private Element[] subsystems;

    /// <summary>
    /// This is a plain field, separate from the dispatched IsActive getter, so the two can
    /// disagree.
    /// </summary>
    [DisplayText]
    public bool IsPowered;

    /// <summary>
    /// This field backs CurrentValue and is writable from outside the class.
    /// </summary>
    public double RawValue;

    /// <summary>
    /// This list is shared by all units for the life of the process and counts each construction
    /// once.
    /// </summary>
    private static List<SmydIndicator> instances = new List<SmydIndicator>();

    public static bool AreBothSidesActive
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // This is true only when exactly two units have been constructed, not when each is
            // powered or active. Zero, one or three or more registered units all give false.
            return SmydIndicator.instances.Count == 2;
        }
    }

    internal partial class StatusMonitor : Element
    {
        /// <summary>
        /// Alert state comes from the dispatched getter, for the element given to the monitor at
        /// construction.
        /// </summary>
        [DisplayText]
        public bool IsAlerting
        {
            get
            {
                return ((AlertFunc)Module1.Invoke.Invoke(3708)).Invoke(this);
            }
        }

        private SmydIndicator parent;

        private Element subsystem;

        private delegate bool AlertFunc(SmydIndicator.StatusMonitor target);
    }

    internal class PliIndicator : Element
    {
        [DisplayText]
        public DataFlags Flags
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This returns the stored flags without recomputing them.
                return this.flags;
            }
        }

        [DisplayText]
        public double LowerBound
        {
            get
            {
                return ((LowerBoundGetter)Module1.Invoke.Invoke(3710)).Invoke(this);
            }
        }

        [DisplayText]
        public double UpperBound
        {
            get
            {
                return ((UpperBoundGetter)Module1.Invoke.Invoke(3711)).Invoke(this);
            }
        }

        [DisplayText]
        public double Hysteresis
        {
            get
            {
                return ((HysteresisGetter)Module1.Invoke.Invoke(3712)).Invoke(this);
            }
        }

        [DisplayText]
        public double Ratio
        {
            get
            {
                return ((RatioGetter)Module1.Invoke.Invoke(3713)).Invoke(this);
            }
        }

        [DisplayText]
        public double Bias
        {
            get
            {
                return ((BiasGetter2)Module1.Invoke.Invoke(3714)).Invoke(this);
            }
        }

        [DisplayText]
        public double Margin
        {
            get
            {
                return ((MarginGetter)Module1.Invoke.Invoke(3715)).Invoke(this);
            }
        }

        [DisplayText]
        public double Spacing
        {
            get
            {
                return ((SpacingGetter)Module1.Invoke.Invoke(3716)).Invoke(this);
            }
        }

        [DisplayText]
        public double Step
        {
            get
            {
                return ((StepGetter)Module1.Invoke.Invoke(3717)).Invoke(this);
            }
        }

        [DisplayText]
        public double Offset
        {
            get
            {
                return ((OffsetGetter)Module1.Invoke.Invoke(3718)).Invoke(this);
            }
        }

        [DisplayText]
        public double Span
        {
            get
            {
                return ((SpanGetter)Module1.Invoke.Invoke(3719)).Invoke(this);
            }
        }

        [DisplayText]
        public bool IsLatched
        {
            get
            {
                return ((IsLatchedGetter)Module1.Invoke.Invoke(3720)).Invoke(this);
            }
        }

        [DisplayText]
        public double Velocity
        {
            get
            {
                return ((VelocityGetter)Module1.Invoke.Invoke(3721)).Invoke(this);
            }
        }

        [DisplayText]
        public double Acceleration
        {
            get
            {
                return ((AccelerationGetter)Module1.Invoke.Invoke(3722)).Invoke(this);
            }
        }

        [DisplayText]
        public bool IsFresh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This returns the stored flag as it stands, with no check of the freshness timer
                // at read time.
                return this.isFresh;
            }
        }

        /// <summary>
        /// The parent's isLeft must already be set here, because it chooses between the "left" and
        /// "right" name.
        /// </summary>
        public PliIndicator(SmydIndicator smyd) : base("SMYD.PLI " + (smyd.isLeft ? "left" : "right"))
        {
            this.parent = smyd;
            // This filter is built with 0.2, while the speed tape's filter uses 0.5. Each display
            // keeps its own filter instance.
            this.filter = new RangeCalculator(0.2);
        }

        public DataStruct ReadData()
        {
            return ((ReadDataFunc)Module1.Invoke.Invoke(3723)).Invoke(this);
        }

        public override void OnClose()
        {
            ((RefreshAction)Module1.Invoke.Invoke(3724)).Invoke(this);
        }

        [DisplayText]
        public double LimitValue;

        private DataFlags flags;

        private RangeCalculator filter;

        private double lastValue;

        private bool isFresh;

        private SmydIndicator parent;

        /// <summary>
        /// This freshness timer is separate from the parent's simulation timer and from the speed
        /// tape's timers.
        /// </summary>
        private ElapsedTimer freshnessTimer = new ElapsedTimer(15000);

        private delegate double LowerBoundGetter(SmydIndicator.PliIndicator target);

        private delegate double UpperBoundGetter(SmydIndicator.PliIndicator target);

        private delegate double HysteresisGetter(SmydIndicator.PliIndicator target);

        private delegate double RatioGetter(SmydIndicator.PliIndicator target);

        private delegate double BiasGetter2(SmydIndicator.PliIndicator target);

        private delegate double MarginGetter(SmydIndicator.PliIndicator target);

        private delegate double SpacingGetter(SmydIndicator.PliIndicator target);

        private delegate double StepGetter(SmydIndicator.PliIndicator target);

        private delegate double OffsetGetter(SmydIndicator.PliIndicator target);

        private delegate double SpanGetter(SmydIndicator.PliIndicator target);

        private delegate bool IsLatchedGetter(SmydIndicator.PliIndicator target);

        private delegate double VelocityGetter(SmydIndicator.PliIndicator target);

        private delegate double AccelerationGetter(SmydIndicator.PliIndicator target);

        private delegate DataStruct ReadDataFunc(SmydIndicator.PliIndicator target);

        private delegate void RefreshAction(SmydIndicator.PliIndicator target);
    }

    internal class SpeedTape : Element
    {
        [DisplayText]
        public bool IsScrolling
        {
            get
            {
                return ((IsScrollingGetter)Module1.Invoke.Invoke(3725)).Invoke(this);
            }
        }

        [DisplayText]
        public double ScrollOffset
        {
            get
            {
                return ((ScrollOffsetGetter)Module1.Invoke.Invoke(3726)).Invoke(this);
            }
        }

        [DisplayText]
        public double TapeSpeed
        {
            get
            {
                return ((TapeSpeedGetter)Module1.Invoke.Invoke(3727)).Invoke(this);
            }
        }

        public bool IsVisible2
        {
            get
            {
                return ((IsVisibleGetter)Module1.Invoke.Invoke(3728)).Invoke(this);
            }
        }

        public double Pitch
        {
            get
            {
                return ((PitchGetter)Module1.Invoke.Invoke(3729)).Invoke(this);
            }
        }

        [DisplayText]
        public double CurrentPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.currentPosition;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this.currentPosition = value;
            }
        }

        [DisplayText]
        private double PositionGain
        {
            get
            {
                return ((PositionGainGetter)Module1.Invoke.Invoke(3730)).Invoke(this);
            }
        }

        [DisplayText]
        private double MarkerSpacing
        {
            get
            {
                return ((MarkerSpacingGetter)Module1.Invoke.Invoke(3731)).Invoke(this);
            }
        }

        [DisplayText]
        private double TickSpacing
        {
            get
            {
                return ((TickSpacingGetter)Module1.Invoke.Invoke(3732)).Invoke(this);
            }
        }

        [DisplayText]
        private double VisibleRange
        {
            get
            {
                return ((VisibleRangeGetter)Module1.Invoke.Invoke(3733)).Invoke(this);
            }
        }

        private DataFlags StatusFlags
        {
            get
            {
                return ((StatusFlagsGetter)Module1.Invoke.Invoke(3734)).Invoke(this);
            }
        }

        [DisplayText]
        public double UpperLimit
        {
            get
            {
                return ((UpperLimitGetter)Module1.Invoke.Invoke(3735)).Invoke(this);
            }
        }

        [DisplayText]
        public double LowerLimit
        {
            get
            {
                return ((LowerLimitGetter)Module1.Invoke.Invoke(3736)).Invoke(this);
            }
        }

        [DisplayText]
        public double Margin
        {
            get
            {
                return ((MarginGetter2)Module1.Invoke.Invoke(3737)).Invoke(this);
            }
        }

        [DisplayText]
        public double Smoothing
        {
            get
            {
                return ((SmoothingGetter)Module1.Invoke.Invoke(3738)).Invoke(this);
            }
        }

        [DisplayText]
        public double Deadband
        {
            get
            {
                return ((DeadbandGetter)Module1.Invoke.Invoke(3739)).Invoke(this);
            }
        }

        [DisplayText]
        public double TapeGain
        {
            get
            {
                return ((TapeGainGetter)Module1.Invoke.Invoke(3740)).Invoke(this);
            }
        }

        [DisplayText]
        public double TapeDamping
        {
            get
            {
                return ((TapeDampingGetter)Module1.Invoke.Invoke(3741)).Invoke(this);
            }
        }

        private double Speed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The tape reads the parent's Speed, so it always follows the same aircraft
                // airspeed as its own side.
                return this.parent.Speed;
            }
        }

        [DisplayText]
        public int SegmentCount
        {
            get
            {
                return ((SegmentCountGetter)Module1.Invoke.Invoke(3742)).Invoke(this);
            }
        }

        public double Bandwidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.bandwidth;
            }
        }

        [DisplayText]
        public double Scroll
        {
            get
            {
                return ((ScrollGetter)Module1.Invoke.Invoke(3743)).Invoke(this);
            }
        }

        [DisplayText]
        public double TapeVelocity
        {
            get
            {
                return ((TapeVelocityGetter)Module1.Invoke.Invoke(3744)).Invoke(this);
            }
        }

        [DisplayText]
        public double TapeAcceleration
        {
            get
            {
                return ((TapeAccelerationGetter)Module1.Invoke.Invoke(3745)).Invoke(this);
            }
        }

        [DisplayText]
        public double Curvature
        {
            get
            {
                return ((CurvatureGetter)Module1.Invoke.Invoke(3746)).Invoke(this);
            }
        }

        [DisplayText]
        public double Brightness
        {
            get
            {
                return ((BrightnessGetter)Module1.Invoke.Invoke(3747)).Invoke(this);
            }
        }

        [DisplayText]
        public double Contrast
        {
            get
            {
                return ((ContrastGetter)Module1.Invoke.Invoke(3748)).Invoke(this);
            }
        }

        [DisplayText]
        public double Opacity2
        {
            get
            {
                return ((OpacityGetter)Module1.Invoke.Invoke(3749)).Invoke(this);
            }
        }

        [DisplayText]
        public double Elevation
        {
            get
            {
                return ((ElevationGetter)Module1.Invoke.Invoke(3750)).Invoke(this);
            }
        }

        [DisplayText]
        public double Reserve
        {
            get
            {
                return ((ReserveGetter)Module1.Invoke.Invoke(3751)).Invoke(this);
            }
        }

        private DataFlags ValidityFlags
        {
            get
            {
                return ((ValidityFlagsGetter)Module1.Invoke.Invoke(3752)).Invoke(this);
            }
        }

        [DisplayText]
        public double Trend
        {
            get
            {
                return ((TrendGetter)Module1.Invoke.Invoke(3753)).Invoke(this);
            }
        }

        [DisplayText]
        public double Inertia
        {
            get
            {
                return ((InertiaGetter)Module1.Invoke.Invoke(3754)).Invoke(this);
            }
        }

        [DisplayText]
        public double Friction
        {
            get
            {
                return ((FrictionGetter)Module1.Invoke.Invoke(3755)).Invoke(this);
            }
        }

        [DisplayText]
        public double Drift
        {
            get
            {
                return ((DriftGetter)Module1.Invoke.Invoke(3756)).Invoke(this);
            }
        }

        [DisplayText]
        public double Noise
        {
            get
            {
                return ((NoiseGetter)Module1.Invoke.Invoke(3757)).Invoke(this);
            }
        }

        [DisplayText]
        public double Hold
        {
            get
            {
                return ((HoldGetter)Module1.Invoke.Invoke(3758)).Invoke(this);
            }
        }

        [DisplayText]
        public double Release
        {
            get
            {
                return ((ReleaseGetter)Module1.Invoke.Invoke(3759)).Invoke(this);
            }
        }

        /// <summary>
        /// The parent's aircraft and isLeft must be assigned before this runs. Both are read here
        /// for the name and for the FMC lookup.
        /// </summary>
        public SpeedTape(SmydIndicator smyd) : base("SMYD.SpeedTape " + (smyd.isLeft ? "left" : "right"))
        {
            this.parent = smyd;
            // The FMC power failure for the same side is looked up once, at construction, and
            // kept. A later change to the aircraft's FMC does not update this reference.
            this.fmcPowerFailure = smyd.aircraft.NavDisplay.Fmc.GetPowerFailure(smyd.isLeft);
            // This filter is built with 0.5, while the PLI's filter uses 0.2.
            this.filter = new RangeCalculator(0.5);
        }

        public DataStruct ReadLabel(DataLabelsEnum label)
        {
            return ((ReadLabelFunc)Module1.Invoke.Invoke(3761)).Invoke(this, label);
        }

        public override void OnClose()
        {
            ((RefreshAction)Module1.Invoke.Invoke(3760)).Invoke(this);
        }

        private SmydIndicator parent;

        /// <summary>
        /// These eight coefficients are compile-time constants, so changing one requires rebuilding
        /// every assembly that uses them.
        /// </summary>
        private const double CoefficientA = 0.983428;

        private const double CoefficientB = 0.7766;

        private const double CoefficientC = -0.192017;

        private const double CoefficientD = 0.015719;

        private const double CoefficientE = -0.489467;

        private const double CoefficientF = 0.188783;

        private const double CoefficientG = -0.156319;

        private const double CoefficientH = 0.168083;

        private FmcPowerFailure fmcPowerFailure;

        private double currentPosition;

        private RangeCalculator filter;

        private double lastValue;

        private double bandwidth;

        /// <summary>
        /// The scroll and hold timers are created with the same value but are independent objects.
        /// </summary>
        private ElapsedTimer scrollTimer = new ElapsedTimer(5000);

        private ElapsedTimer holdTimer = new ElapsedTimer(5000);

        /// <summary>
        /// The trend has its own filter, built with 6.0 and kept apart from the position filter.
        /// </summary>
        private RangeCalculator trendFilter = new RangeCalculator(6.0);

        internal delegate double ReserveGetter(SmydIndicator.SpeedTape target);

        internal delegate DataFlags ValidityFlagsGetter(SmydIndicator.SpeedTape target);

        internal delegate double TrendGetter(SmydIndicator.SpeedTape target);

        internal delegate double InertiaGetter(SmydIndicator.SpeedTape target);

        internal delegate double FrictionGetter(SmydIndicator.SpeedTape target);

        internal delegate double DriftGetter(SmydIndicator.SpeedTape target);

        internal delegate double NoiseGetter(SmydIndicator.SpeedTape target);

        internal delegate double HoldGetter(SmydIndicator.SpeedTape target);

        internal delegate double ReleaseGetter(SmydIndicator.SpeedTape target);

        internal delegate void RefreshAction(SmydIndicator.SpeedTape target);

        private delegate bool IsScrollingGetter(SmydIndicator.SpeedTape target);

        private delegate DataStruct ReadLabelFunc(SmydIndicator.SpeedTape target, DataLabelsEnum label);

        private delegate double ScrollOffsetGetter(SmydIndicator.SpeedTape target);

        private delegate double TapeSpeedGetter(SmydIndicator.SpeedTape target);

        private delegate bool IsVisibleGetter(SmydIndicator.SpeedTape target);

        private delegate double PitchGetter(SmydIndicator.SpeedTape target);

        private delegate double PositionGainGetter(SmydIndicator.SpeedTape target);

        private delegate double MarkerSpacingGetter(SmydIndicator.SpeedTape target);

        private delegate double TickSpacingGetter(SmydIndicator.SpeedTape target);

        private delegate double VisibleRangeGetter(SmydIndicator.SpeedTape target);

        private delegate DataFlags StatusFlagsGetter(SmydIndicator.SpeedTape target);

        private delegate double UpperLimitGetter(SmydIndicator.SpeedTape target);

        private delegate double LowerLimitGetter(SmydIndicator.SpeedTape target);

        private delegate double MarginGetter2(SmydIndicator.SpeedTape target);

        private delegate double SmoothingGetter(SmydIndicator.SpeedTape target);

        private delegate double DeadbandGetter(SmydIndicator.SpeedTape target);

        private delegate double TapeGainGetter(SmydIndicator.SpeedTape target);

        private delegate double TapeDampingGetter(SmydIndicator.SpeedTape target);

        private delegate int SegmentCountGetter(SmydIndicator.SpeedTape target);

        private delegate double ScrollGetter(SmydIndicator.SpeedTape target);

        private delegate double TapeVelocityGetter(SmydIndicator.SpeedTape target);

        private delegate double TapeAccelerationGetter(SmydIndicator.SpeedTape target);

        private delegate double CurvatureGetter(SmydIndicator.SpeedTape target);

        private delegate double BrightnessGetter(SmydIndicator.SpeedTape target);

        private delegate double ContrastGetter(SmydIndicator.SpeedTape target);

        private delegate double OpacityGetter(SmydIndicator.SpeedTape target);

        private delegate double ElevationGetter(SmydIndicator.SpeedTape target);
    }

    private delegate double InputGetter(SmydIndicator target);

    private delegate double GradientGetter(SmydIndicator target);

    private delegate double InterceptGetter(SmydIndicator target);

    private delegate DataStruct[] ReadLabelsFunc(DataLabelsEnum label);

    private delegate double ApplyFilterFunc(SmydIndicator target, double value);

    private delegate double ApplyFilterWithInversionFunc(SmydIndicator target, double value, bool invert);

    private delegate SmydIndicator UnitFactory(int index);

    private delegate void SetLevelAction(SmydIndicator target, double elapsed);

    private delegate void UpdateAction(SmydIndicator target);

    private delegate bool IsPoweredGetter(SmydIndicator target);

    private delegate bool IsEngagedGetter(SmydIndicator target);

    private delegate bool IsArmedGetter(SmydIndicator target);

    private delegate bool IsWarningGetter(SmydIndicator target);

    private delegate double BiasGetter(SmydIndicator target);

    private delegate double GainGetter(SmydIndicator target);

    private delegate double MinValueGetter(SmydIndicator target);

    private delegate double ThresholdGetter(SmydIndicator target);

    private delegate double CeilingGetter(SmydIndicator target);

    private delegate double FloorGetter(SmydIndicator target);

    private delegate double SlopeGetter(SmydIndicator target);

    private delegate double ToleranceGetter(SmydIndicator target);

    private delegate double DelayGetter(SmydIndicator target);

    private delegate double RateGetter(SmydIndicator target);

    private delegate double DampingGetter(SmydIndicator target);

    private delegate double ScaleGetter(SmydIndicator target);

    private delegate double LimitGetter(SmydIndicator target);

    private delegate double DeviationGetter(SmydIndicator target);

    private delegate double WeightGetter(SmydIndicator target);

    private delegate bool IsPressedGetter(SmydIndicator target);

    private delegate bool IsCalibratedGetter(SmydIndicator target);

    private delegate bool IsBlinkingGetter(SmydIndicator target);

    private delegate bool IsDisplayedGetter(SmydIndicator target);

    private delegate bool IsMonitoredGetter(SmydIndicator target);

    private delegate bool IsSuppressedGetter(SmydIndicator target);

    private delegate double PhaseGetter(SmydIndicator target);
}
