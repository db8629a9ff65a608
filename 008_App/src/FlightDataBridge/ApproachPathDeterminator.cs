/*
 * Defines the flight-path segments and the autopilot mode legs that steer an aircraft through a
 * procedure. Segment constructors record geometry such as target fixes, reference points, distance
 * thresholds and a precomputed intercept. Their IsComplete and Advance calls each fetch a numbered
 * entry from Module1.Invoke, cast it to a private delegate type and call it with the instance.
 * Mode legs report an ObdeTro.NavModeEnum and step forward by elapsed time. ManagedLeg owns a
 * ControlledLeg and takes its mode from it, and HoldingLeg2 wraps an inner arc or straight segment
 * chosen from the hold data.
 */
using System;

namespace FlightDataBridge
{
    /// <summary>
    /// A course leg aimed at a target fix, which carries an optional constraint and an option flag
    /// for its completion check.
    /// </summary>
    class ArcLeg2 : CourseLeg
    {
        private readonly double targetLatitude;
        private readonly double targetLongitude;
        private readonly float? constraint;
        private readonly bool option;

        /// <summary>
        /// The course passed to CourseLeg is AngleMath.Bearing from (latitude, longitude) to
        /// (toLatitude, toLongitude), so the leg points straight at the target; the base's final
        /// argument is false here, unlike ThresholdLeg.
        /// </summary>
        internal ArcLeg2(McpPanelCallback flight, double latitude, double longitude, double toLatitude, double toLongitude, string turnDirection, float? constraintValue, bool optionValue)
            : base(flight, latitude, longitude, AngleMath.Bearing(latitude, longitude, toLatitude, toLongitude), turnDirection, false)
        {
            this.targetLatitude = toLatitude;
            this.targetLongitude = toLongitude;
            this.constraint = constraintValue;
            this.option = optionValue;
        }

        internal override bool IsComplete()
        {
            // Entry 91 of Module1.Invoke is cast to IsCompleteHandler and called with this leg; if
            // that entry held a different delegate type, the cast would throw
            // InvalidCastException. The other handler calls in this file follow the same pattern.
            return ((IsCompleteHandler)Module1.Invoke.Invoke(91))(this);
        }

        private delegate bool IsCompleteHandler(ArcLeg2 leg);
    }

    /// <summary>
    /// A leg that tracks to a fix after turning in a given direction, with an intercept worked out
    /// once at construction.
    /// </summary>
    class TrackingLeg : PathSegmentBase
    {
        private readonly double targetLatitude;
        private readonly double targetLongitude;
        private readonly LegTracker tracker;
        private string turnDirection;
        /// <summary>
        /// Filled directly by ComputeIntercept's out parameter in the constructor, not by an
        /// assignment.
        /// </summary>
        private double interceptDistance;
        private readonly float? constraint;
        private readonly bool option;
        /// <summary>
        /// Set to true when ComputeIntercept returns false, so a failed intercept computation is
        /// kept rather than thrown.
        /// </summary>
        private bool noIntercept;

        internal TrackingLeg(McpPanelCallback flight, double latitude, double longitude, string direction, float? constraintValue, bool optionValue) : base(flight)
        {
            this.targetLatitude = latitude;
            this.targetLongitude = longitude;
            this.turnDirection = direction;
            this.constraint = constraintValue;
            this.option = optionValue;
            // These locals only receive out values from ComputeIntercept and are dropped when the
            // constructor ends.
            double num;
            double axisForward;
            double hypotenuee;
            string text2;
            // Heading, Speed and MagneticVariation come from the base segment, which is already
            // built at this point because base(flight) runs first; the current track is read from
            // flight.SystemStatus, and 25 is passed through unchanged.
            this.noIntercept = !AngleMath.ComputeIntercept(Heading, Speed, flight.SystemStatus.GetTrack(), MagneticVariation, 25, direction, latitude, longitude, out num, out axisForward, out text2, out this.interceptDistance, out hypotenuee);
            this.tracker = new LegTracker(flight);
        }

        /// <summary>
        /// Forwards both the elapsed time and the phase to entry 92.
        /// </summary>
        internal override void Advance(TimeSpan elapsed, int phase)
        {
            ((UpdateHandler)Module1.Invoke.Invoke(92))(this, elapsed, phase);
        }

        /// <summary>
        /// The progress value is whatever double entry 93 returns for this leg; no caching happens
        /// here.
        /// </summary>
        internal double GetProgress()
        {
            return ((GetProgressHandler)Module1.Invoke.Invoke(93))(this);
        }

        internal override bool IsComplete()
        {
            return ((IsCompleteHandler)Module1.Invoke.Invoke(94))(this);
        }

        private delegate void UpdateHandler(TrackingLeg leg, TimeSpan elapsed, int phase);
        private delegate double GetProgressHandler(TrackingLeg leg);
        private delegate bool IsCompleteHandler(TrackingLeg leg);
    }

    /// <summary>
    /// A course leg that ends by distance from a reference point; it passes true as the base's
    /// final argument.
    /// </summary>
    class ThresholdLeg : CourseLeg
    {
        private readonly double referenceLatitude;
        private readonly double referenceLongitude;
        private readonly double threshold;
        private readonly bool startsBeyond;

        internal ThresholdLeg(McpPanelCallback flight, double latitude, double longitude, double course, string turnDirection, double refLatitude, double refLongitude, double thresholdValue)
            : base(flight, latitude, longitude, course, turnDirection, true)
        {
            this.referenceLatitude = refLatitude;
            this.referenceLongitude = refLongitude;
            this.threshold = thresholdValue;
            // The comparison is strict: with the start 12 from the reference and a threshold of
            // 10, startsBeyond is true, but at exactly 10 it is false. Units are those of
            // AngleMath.Distance.
            this.startsBeyond = (AngleMath.Distance(latitude, longitude, refLatitude, refLongitude) > thresholdValue);
        }

        internal override bool IsComplete()
        {
            return ((IsCompleteHandler)Module1.Invoke.Invoke(95))(this);
        }

        private delegate bool IsCompleteHandler(ThresholdLeg leg);
    }

    /// <summary>
    /// A leg built from a course and a fix name that ends by distance from a reference point.
    /// </summary>
    class DistanceLeg : LegSegmentBase
    {
        private readonly double referenceLatitude;
        private readonly double referenceLongitude;
        private readonly double threshold;
        private readonly bool startsBeyond;

        internal DistanceLeg(McpPanelCallback flight, double course, string fix, double refLatitude, double refLongitude, double thresholdValue) : base(flight, course, fix)
        {
            this.referenceLatitude = refLatitude;
            this.referenceLongitude = refLongitude;
            this.threshold = thresholdValue;
            // Same strict comparison as ThresholdLeg, except that the first two Distance arguments
            // are the base's Heading and Speed, which depend on base(flight, course, fix) having
            // run before this body.
            this.startsBeyond = (AngleMath.Distance(Heading, Speed, refLatitude, refLongitude) > thresholdValue);
        }

        internal override bool IsComplete()
        {
            return ((IsCompleteHandler)Module1.Invoke.Invoke(96))(this);
        }

        private delegate bool IsCompleteHandler(DistanceLeg leg);
    }

    /// <summary>
    /// Same fields and construction as DistanceLeg, but built on ProcedureSegmentBase and judged by
    /// handler 97.
    /// </summary>
    class SpeedLeg : ProcedureSegmentBase
    {
        private readonly double referenceLatitude;
        private readonly double referenceLongitude;
        private readonly double threshold;
        private readonly bool startsBeyond;

        internal SpeedLeg(McpPanelCallback flight, double course, string fix, double refLatitude, double refLongitude, double thresholdValue) : base(flight, course, fix)
        {
            this.referenceLatitude = refLatitude;
            this.referenceLongitude = refLongitude;
            this.threshold = thresholdValue;
            // Heading and Speed here are ProcedureSegmentBase members, already set by the base
            // constructor.
            this.startsBeyond = (AngleMath.Distance(Heading, Speed, refLatitude, refLongitude) > thresholdValue);
        }

        internal override bool IsComplete()
        {
            return ((IsCompleteHandler)Module1.Invoke.Invoke(97))(this);
        }

        private delegate bool IsCompleteHandler(SpeedLeg leg);
    }

    /// <summary>
    /// A procedure leg whose completion is tied to the segment flown before it.
    /// </summary>
    class ChainedLeg : ProcedureSegmentBase
    {
        /// <summary>
        /// Holds a reference to the earlier segment, not a copy; a null previous is stored as
        /// given.
        /// </summary>
        private readonly PathSegmentBase previousSegment;

        internal ChainedLeg(McpPanelCallback flight, double course, string fix, PathSegmentBase previous) : base(flight, course, fix)
        {
            this.previousSegment = previous;
        }

        internal override bool IsComplete()
        {
            return ((IsCompleteHandler)Module1.Invoke.Invoke(98))(this);
        }

        private delegate bool IsCompleteHandler(ChainedLeg leg);
    }

    /// <summary>
    /// The LegSegmentBase counterpart of ChainedLeg, with completion decided by entry 99.
    /// </summary>
    class ChainedDistanceLeg : LegSegmentBase
    {
        private readonly PathSegmentBase previousSegment;

        internal ChainedDistanceLeg(McpPanelCallback flight, double course, string fix, PathSegmentBase previous) : base(flight, course, fix)
        {
            this.previousSegment = previous;
        }

        internal override bool IsComplete()
        {
            return ((IsCompleteHandler)Module1.Invoke.Invoke(99))(this);
        }

        private delegate bool IsCompleteHandler(ChainedDistanceLeg leg);
    }

    /// <summary>
    /// A holding-pattern leg that flies either an arc or a straight course, depending on the hold
    /// operation.
    /// </summary>
    class HoldingLeg2 : PathSegmentBase
    {
        private bool exit;
        private BeldaLor.HoldingOp holding;
        private PathSegmentBase segment;

        internal HoldingLeg2(McpPanelCallback flight, BeldaLor.HoldingOp holdingOp) : base(flight)
        {
            this.holding = holdingOp;
            // The bool is copied once, so later changes to holdingOp.exit do not change IsComplete
            // unless this field is written again.
            this.exit = holdingOp.exit;
            // Turning holds become an ArcLeg around (centerLat, centerLon) with the radius cast to
            // float and a null constraint; other holds become a CourseLeg on trueTrack. In both
            // cases rightTurn maps to "R" or "L".
            if (holdingOp.isTurn)
            {
                this.segment = new ArcLeg(flight, holdingOp.lat, holdingOp.lon, holdingOp.rightTurn ? "R" : "L", holdingOp.centerLat, holdingOp.centerLon, (float)holdingOp.radius, null);
                // Returning here keeps the arc segment from being overwritten by the straight-leg
                // construction below.
                return;
            }
            this.segment = new CourseLeg(flight, holdingOp.lat, holdingOp.lon, holdingOp.trueTrack, holdingOp.rightTurn ? "R" : "L", false);
        }

        internal override bool IsComplete()
        {
            // Reports the stored exit flag directly, without calling a handler.
            return this.exit;
        }

        internal override void Advance(TimeSpan elapsed, int phase)
        {
            ((UpdateHandler)Module1.Invoke.Invoke(100))(this, elapsed, phase);
        }

        private delegate void UpdateHandler(HoldingLeg2 leg, TimeSpan elapsed, int phase);
    }

    /// <summary>
    /// The LNAV mode leg, which builds path segments from pairs of LNAV legs.
    /// </summary>
    class LnavLeg : NavLegBase
    {
        private PathSegmentBase segment;
        private bool flag;

        internal LnavLeg(McpPanelCallback flight, bool flagValue) : base(flight)
        {
            this.flag = flagValue;
        }

        /// <summary>
        /// Recomputed by entry 101 on every read, since the value is not stored.
        /// </summary>
        private int Sequence
        {
            get
            {
                return ((GetSequenceHandler)Module1.Invoke.Invoke(101))(this);
            }
        }

        internal override ObdeTro.NavModeEnum GetNavMode()
        {
            return ObdeTro.NavModeEnum.LNAV;
        }

        internal override void Advance(TimeSpan elapsed)
        {
            ((UpdateHandler)Module1.Invoke.Invoke(102))(this, elapsed);
        }

        internal override bool IsActive(TimeSpan elapsed)
        {
            // The delegate type is named IsExpiredHandler, but its bool is returned unchanged as
            // IsActive.
            return ((IsExpiredHandler)Module1.Invoke.Invoke(103))(this, elapsed);
        }

        /// <summary>
        /// The internal entry point to the private ApplyRefresh.
        /// </summary>
        internal void Refresh()
        {
            this.ApplyRefresh();
        }

        private void ApplyRefresh()
        {
            ((ApplyRefreshHandler)Module1.Invoke.Invoke(104))(this);
        }

        /// <summary>
        /// Turns a from/to pair of ObdeTro.LNAVLeg into a single segment through entry 105.
        /// </summary>
        internal PathSegmentBase CreateSegment(ObdeTro.LNAVLeg fromLeg, ObdeTro.LNAVLeg toLeg)
        {
            return ((CreateSegmentHandler)Module1.Invoke.Invoke(105))(this, fromLeg, toLeg);
        }

        private delegate int GetSequenceHandler(LnavLeg leg);
        private delegate void UpdateHandler(LnavLeg leg, TimeSpan elapsed);
        private delegate bool IsExpiredHandler(LnavLeg leg, TimeSpan elapsed);
        private delegate void ApplyRefreshHandler(LnavLeg leg);
        private delegate PathSegmentBase CreateSegmentHandler(LnavLeg leg, ObdeTro.LNAVLeg fromLeg, ObdeTro.LNAVLeg toLeg);
    }

    /// <summary>
    /// The TOGA mode leg, with updating and activity both left to handlers 106 and 107.
    /// </summary>
    class TogaLeg : NavLegBase
    {
        internal TogaLeg(McpPanelCallback flight) : base(flight)
        {
        }

        internal override ObdeTro.NavModeEnum GetNavMode()
        {
            return ObdeTro.NavModeEnum.TOGA;
        }

        internal override void Advance(TimeSpan elapsed)
        {
            ((UpdateHandler)Module1.Invoke.Invoke(106))(this, elapsed);
        }

        internal override bool IsActive(TimeSpan elapsed)
        {
            return ((IsExpiredHandler)Module1.Invoke.Invoke(107))(this, elapsed);
        }

        private delegate void UpdateHandler(TogaLeg leg, TimeSpan elapsed);
        private delegate bool IsExpiredHandler(TogaLeg leg, TimeSpan elapsed);
    }

    /// <summary>
    /// Reports ActiveButEmpty; it overrides no IsActive, so NavLegBase's behaviour applies.
    /// </summary>
    class ActiveEmptyLeg : NavLegBase
    {
        internal ActiveEmptyLeg(McpPanelCallback flight) : base(flight)
        {
        }

        internal override ObdeTro.NavModeEnum GetNavMode()
        {
            return ObdeTro.NavModeEnum.ActiveButEmpty;
        }

        internal override void Advance(TimeSpan elapsed)
        {
            ((UpdateHandler)Module1.Invoke.Invoke(108))(this, elapsed);
        }

        private delegate void UpdateHandler(ActiveEmptyLeg leg, TimeSpan elapsed);
    }

    /// <summary>
    /// A TOGA-reporting leg that snapshots the starting time, the altitude and the selected
    /// altitude when it is created.
    /// </summary>
    class TimedLeg : NavLegBase
    {
        private DateTime startTime;
        /// <summary>
        /// Not set by the constructor, so it is null until something assigns it.
        /// </summary>
        private ControlledLeg controlledLeg;
        private double startAltitude;
        private int selectedAltitude;
        private bool completed;

        internal TimedLeg(McpPanelCallback flight) : base(flight)
        {
            // Uses the local clock via DateTime.Now. The altitude and panel setting are read once
            // here, and later changes do not update these fields.
            this.startTime = DateTime.Now;
            this.startAltitude = flight.SystemStatus.GetAltitude();
            this.selectedAltitude = flight.Panel.AltitudeSetting;
        }

        internal override ObdeTro.NavModeEnum GetNavMode()
        {
            return ObdeTro.NavModeEnum.TOGA;
        }

        internal override void Advance(TimeSpan elapsed)
        {
            ((UpdateHandler)Module1.Invoke.Invoke(109))(this, elapsed);
        }

        /// <summary>
        /// Reads the live Flight.SystemStatus.IsValid on each call rather than a stored value.
        /// </summary>
        internal bool HasValidFlag()
        {
            return Flight.SystemStatus.IsValid;
        }

        private delegate void UpdateHandler(TimedLeg leg, TimeSpan elapsed);
    }

    /// <summary>
    /// A mode leg whose reported mode is delegated to the ControlledLeg it owns.
    /// </summary>
    class ManagedLeg : NavLegBase
    {
        private readonly ControlledLeg controlledLeg;

        internal bool IsManaged
        {
            get
            {
                return ((IsManagedHandler)Module1.Invoke.Invoke(110))(this);
            }
        }

        /// <summary>
        /// IsManaged is evaluated through entry 110 before controlledLeg is assigned, so that
        /// handler runs while the field is still null; Initialize runs only after the ControlledLeg
        /// exists.
        /// </summary>
        internal ManagedLeg(McpPanelCallback flight) : base(flight)
        {
            this.controlledLeg = new ControlledLeg(flight, this.IsManaged);
            this.Initialize();
        }

        private void Initialize()
        {
            ((InitializeHandler)Module1.Invoke.Invoke(111))(this);
        }

        internal override ObdeTro.NavModeEnum GetNavMode()
        {
            return this.controlledLeg.GetNavMode();
        }

        internal override void Advance(TimeSpan elapsed)
        {
            ((UpdateHandler)Module1.Invoke.Invoke(112))(this, elapsed);
        }

        private delegate bool IsManagedHandler(ManagedLeg leg);
        private delegate void InitializeHandler(ManagedLeg leg);
        private delegate void UpdateHandler(ManagedLeg leg, TimeSpan elapsed);
    }

    /// <summary>
    /// A mode leg that applies a ControlLaw and keeps the managed, armed and active flags, along
    /// with an optional target value.
    /// </summary>
    class ControlledLeg : NavLegBase
    {
        private readonly ControlLaw controlLaw;
        internal bool IsManaged;
        private double initialVerticalSpeed;
        private int phase;
        internal bool isArmed;
        private int? targetValue;
        public bool isActive;

        internal ControlledLeg(McpPanelCallback flight, bool isManaged) : base(flight)
        {
            this.IsManaged = isManaged;
            // Flight is already available because base(flight) has run; the vertical speed is
            // sampled once, at construction.
            this.initialVerticalSpeed = Flight.SystemStatus.GetVerticalSpeed();
            this.controlLaw = new ControlLaw(Flight);
        }

        internal override void Advance(TimeSpan elapsed)
        {
            ((UpdateHandler)Module1.Invoke.Invoke(113))(this, elapsed);
        }

        private double ComputeCorrection(double current, double target)
        {
            return ((ComputeCorrectionHandler)Module1.Invoke.Invoke(114))(this, current, target);
        }

        /// <summary>
        /// A second update path that also takes a phase, separate from the Advance override.
        /// </summary>
        internal void Update(TimeSpan elapsed, int phaseValue)
        {
            ((UpdateWithPhaseHandler)Module1.Invoke.Invoke(115))(this, elapsed, phaseValue);
        }

        /// <summary>
        /// The mode is chosen by entry 116, and ManagedLeg.GetNavMode returns this result.
        /// </summary>
        internal override ObdeTro.NavModeEnum GetNavMode()
        {
            return ((NavModeHandler)Module1.Invoke.Invoke(116))(this);
        }

        private delegate void UpdateHandler(ControlledLeg leg, TimeSpan elapsed);
        private delegate double ComputeCorrectionHandler(ControlledLeg leg, double current, double target);
        private delegate void UpdateWithPhaseHandler(ControlledLeg leg, TimeSpan elapsed, int phaseValue);
        private delegate ObdeTro.NavModeEnum NavModeHandler(ControlledLeg leg);
    }

    class FlareLeg : NavLegBase
    {
        /// <summary>
        /// Starts at 0.0 because the constructor leaves it unset.
        /// </summary>
        private double referenceValue;

        internal FlareLeg(McpPanelCallback flight) : base(flight)
        {
        }

        internal override ObdeTro.NavModeEnum GetNavMode()
        {
            return ObdeTro.NavModeEnum.FLARE;
        }

        internal override void Advance(TimeSpan elapsed)
        {
            ((UpdateHandler)Module1.Invoke.Invoke(117))(this, elapsed);
        }

        internal override bool IsActive(TimeSpan elapsed)
        {
            return ((IsExpiredHandler)Module1.Invoke.Invoke(118))(this, elapsed);
        }

        private delegate void UpdateHandler(FlareLeg leg, TimeSpan elapsed);
        private delegate bool IsExpiredHandler(FlareLeg leg, TimeSpan elapsed);
    }
}
