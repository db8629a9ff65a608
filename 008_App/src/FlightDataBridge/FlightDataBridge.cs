/*
 * Defines the leg and segment types that describe a route, all built around one shared
 * McpPanelCallback passed to each constructor and read through its Latitude, Longitude, airspeed
 * target and SystemStatus values. Most behaviour is not written here: a method or property fetches
 * a delegate from Module1.Invoke by a fixed integer index, casts it to a private delegate type
 * matching its own signature and calls it with this and its arguments. The abstract bases
 * NavLegBase and PathSegmentBase hold the shared readings, while LegSegmentBase and CourseLeg add
 * course fields that are fixed once in their constructors. The concrete legs mainly add stored
 * geometry and their own IsClosed. The constructors of LegSegmentBase, CourseLeg and their
 * subclasses already read SystemStatus and call delegates, so the callback must be usable before
 * any of them is created.
 */
using System;
using System.Runtime.CompilerServices;
using SolriRia;
using ObdeTro;

namespace FlightDataBridge
{
/// <summary>
/// Base for legs that report a nav mode and step forward by elapsed time; subclasses must supply
/// GetNavMode and Advance, while the readings below come straight from the callback given to the
/// constructor.
/// </summary>
internal abstract class NavLegBase
{
    /// <summary>
    /// Signature of the delegate that Remaining looks up: it takes the leg and returns a double.
    /// </summary>
    private delegate double NavHook(NavLegBase leg);
    /// <summary>
    /// Set once by the constructor and read by every property; a null callback makes them throw
    /// NullReferenceException on first access.
    /// </summary>
    protected McpPanelCallback Flight;
    internal abstract ObdeTro.NavModeEnum GetNavMode();

    internal abstract void Advance(TimeSpan elapsed);

    internal double Heading
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // Reads Flight.Latitude afresh on each access; nothing is cached, so two reads can
            // differ if the callback changes between them.
            return Flight.Latitude;
        }
    }

    internal double Speed
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // Reads Flight.Longitude afresh on each access, in the same way as Heading.
            return Flight.Longitude;
        }
    }

    internal double Remaining
    {
        get
        {
            try
            {
                // Looks up the delegate stored under index 62, casts it to NavHook and calls it
                // with this leg; a stored delegate of another type fails the cast with
                // InvalidCastException.
                return ((NavHook)Module1.Invoke.Invoke(62)).Invoke(this);
            }
            catch
            {
                // The bare throw rethrows the same exception with its stack trace kept, so this
                // catch, like the others below, changes nothing for the caller.
                throw;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal double ComputeLength()
    {
        // Returns the callback's airspeed target as is; nothing is worked out from the leg's own
        // fields.
        return Flight.GetAirspeedTarget();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal virtual bool IsActive(TimeSpan elapsed)
    {
        // True whatever elapsed is; subclasses can override it.
        return true;
    }

    /// <summary>
    /// Starts as an empty string rather than null until a caller assigns a name.
    /// </summary>
    internal string Label = "";

    internal NavLegBase(McpPanelCallback flight)
    {
        // Only stores the callback and reads nothing from it, unlike the segment constructors.
        Flight = flight;
        return;
    }

    /// <summary>
    /// Null until assigned; kept apart from GetNavMode, which each subclass supplies.
    /// </summary>
    internal ObdeTro.NavModeEnum? NavMode;
    /// <summary>
    /// Link to the leg before this one; null until assigned.
    /// </summary>
    internal NavLegBase PreviousLeg;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal double GetProgress(TimeSpan elapsed)
    {
        // Returns 1.0 and ignores elapsed, so a base leg reads as fully progressed at any time.
        return 1.0;
    }
}

/// <summary>
/// Base for segments stepped by Advance with elapsed time and a step count; subclasses must
/// implement IsClosed, and the properties expose callback readings that the derived constructors
/// use.
/// </summary>
internal abstract class PathSegmentBase
{
    private delegate double OffsetHook(PathSegmentBase segment);
    private delegate double TurnHook(PathSegmentBase segment, float rate, double start, double end);
    /// <summary>
    /// Takes an optional limit, the turn side and a speed, which ComputeRadius passes on unchanged.
    /// </summary>
    private delegate double RadiusHook(PathSegmentBase segment, float? limit, bool right, double speed);
    /// <summary>
    /// Internal and writable, unlike the protected field in NavLegBase, so other code in the
    /// assembly can replace the callback after construction.
    /// </summary>
    internal McpPanelCallback Flight;
    internal abstract void Advance(TimeSpan elapsed, Int32 step);

    internal abstract bool IsClosed();

    internal double Heading
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return Flight.Latitude;
        }
    }

    internal double Speed
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return Flight.Longitude;
        }
    }

    internal Double TurnRate
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // Asks SystemStatus on every read; the constructors of LegSegmentBase and CourseLeg
            // read it once to derive EndCourse or Course.
            return Flight.SystemStatus.GetTurnRate();
        }
    }

    internal Double MagneticVariation
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // Read from SystemStatus on each access, like TurnRate.
            return Flight.SystemStatus.GetMagneticVariation();
        }
    }

    internal double CourseOffset
    {
        get
        {
            try
            {
                // Uses the delegate at index 63. CourseLeg's constructor calls this, so it runs
                // before any subclass constructor body has assigned its own fields.
                return ((OffsetHook)Module1.Invoke.Invoke(63)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }
    }

    public string Label = "";

    internal PathSegmentBase(McpPanelCallback flight)
    {
        Flight = flight;
        return;
    }

    internal double ComputeTurn(float rate, double start, double end)
    {
        try
        {
            // Passes rate, start and end to the delegate at index 64 and returns its result
            // unchanged.
            return ((TurnHook)Module1.Invoke.Invoke(64)).Invoke(this, rate, start, end);
        }
        catch
        {
            throw;
        }
    }

    internal double ComputeRadius(float? limit, bool right, double speed)
    {
        try
        {
            // Same pattern with index 65; a null limit is passed on as null.
            return ((RadiusHook)Module1.Invoke.Invoke(65)).Invoke(this, limit, right, speed);
        }
        catch
        {
            throw;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal virtual bool IsValid()
    {
        // True unless a subclass overrides it; CourseLeg and TurnLeg do, each through its own
        // delegate.
        return true;
    }
}

/// <summary>
/// Adds a start course, an end course and a fix name, plus a LegTracker of its own built from the
/// same callback.
/// </summary>
internal abstract class LegSegmentBase : PathSegmentBase
{
    private delegate void AdvanceHook(LegSegmentBase segment, TimeSpan elapsed, Int32 step);
    protected LegTracker Waypoint;
    internal Double StartCourse;
    internal Double EndCourse;
    protected String Fix;

    internal LegSegmentBase(McpPanelCallback flight, Double startCourse, String fix) : base(flight)
    {
        // Each segment gets a separate tracker, so no tracker is shared between segments.
        Waypoint = new LegTracker(flight);
        StartCourse = startCourse;
        // Not wrapped into 0 to 360: a start course of 350 with a TurnRate of 20 gives 370,
        // whereas CourseLeg applies % 360.
        EndCourse = startCourse + TurnRate;
        Fix = fix;
    }

    /// <summary>
    /// Hands elapsed and step to the delegate at index 66. ProcedureSegmentBase overrides this with
    /// index 67, so its subclasses never reach 66.
    /// </summary>
    internal override void Advance(TimeSpan elapsed, int step)
    {
        try
        {
            ((AdvanceHook)Module1.Invoke.Invoke(66)).Invoke(this, elapsed, step);
        }
        catch
        {
            throw;
        }
    }
}

/// <summary>
/// Shares the LegSegmentBase fields and constructor and differs only in the delegate that Advance
/// uses.
/// </summary>
internal abstract class ProcedureSegmentBase : LegSegmentBase
{
    private delegate void ProcedureAdvanceHook(ProcedureSegmentBase segment, TimeSpan elapsed, Int32 step);

    internal ProcedureSegmentBase(McpPanelCallback flight, Double startCourse, String fix) : base(flight, startCourse, fix)
    {
    }

    internal override void Advance(TimeSpan elapsed, Int32 step)
    {
        try
        {
            ((ProcedureAdvanceHook)Module1.Invoke.Invoke(67)).Invoke(this, elapsed, step);
        }
        catch
        {
            throw;
        }
    }
}

/// <summary>
/// Procedure segment whose IsClosed returns false on every call.
/// </summary>
internal class FixedProcedureSegment : ProcedureSegmentBase
{
    internal FixedProcedureSegment(McpPanelCallback flight, Double startCourse, String fix) : base(flight, startCourse, fix)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override bool IsClosed()
    {
        return false;
    }
}

/// <summary>
/// Arc form of a procedure segment holding a centre point and radius; the turn side is fixed once
/// at construction.
/// </summary>
internal class ProcedureArcSegment : ProcedureSegmentBase
{
    private delegate double TurnAngleHook(ProcedureArcSegment segment);
    private delegate Boolean ClosedHook(ProcedureArcSegment segment);
    private readonly Double centerLatitude;
    private readonly Double centerLongitude;
    private readonly Double radius;
    private readonly Boolean turnsLeft;

    internal ProcedureArcSegment(McpPanelCallback flight, Double startCourse, String fix, Double centerLatitude, Double centerLongitude, Double radius) : base(flight, startCourse, fix)
    {
        this.centerLatitude = centerLatitude;
        this.centerLongitude = centerLongitude;
        this.radius = radius;
        // The centre and radius are assigned first, so they are already set when the delegate at
        // index 68 runs with this. A negative angle sets turnsLeft, and zero or positive leaves it
        // false.
        turnsLeft = ComputeTurnAngle() < 0.0;
    }

    private double ComputeTurnAngle()
    {
        try
        {
            return ((TurnAngleHook)Module1.Invoke.Invoke(68)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    internal override bool IsClosed()
    {
        try
        {
            // Decided by the delegate at index 69 rather than by code in this class.
            return ((ClosedHook)Module1.Invoke.Invoke(69)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }
}

/// <summary>
/// Course leg built with courseIsStart true, so the given course is the start and EndCourse comes
/// from TurnRate; the distance and extent are stored again in its own fields, along with the
/// radius.
/// </summary>
internal class ArcLeg : CourseLeg
{
    private delegate Boolean ClosedHook(ArcLeg leg);
    private readonly Double arcDistance;
    private readonly Double arcExtent;
    private readonly Double arcRadius;

    internal ArcLeg(McpPanelCallback flight, Double distance, Double extent, Double course, String fix, Double radius) : base(flight, distance, extent, course, fix, true)
    {
        arcDistance = distance;
        arcExtent = extent;
        arcRadius = radius;
    }

    internal override bool IsClosed()
    {
        try
        {
            return ((ClosedHook)Module1.Invoke.Invoke(70)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }
}

/// <summary>
/// Same shape as ProcedureArcSegment but derived straight from LegSegmentBase, so Advance uses
/// index 66 and the angle and closed check use 71 and 72.
/// </summary>
internal class ArcSegment : LegSegmentBase
{
    private delegate double TurnAngleHook(ArcSegment segment);
    private delegate Boolean ClosedHook(ArcSegment segment);
    private readonly Double centerLatitude;
    private readonly Double centerLongitude;
    private readonly Double radius;
    private readonly Boolean turnsLeft;

    internal ArcSegment(McpPanelCallback flight, Double startCourse, String fix, Double centerLatitude, Double centerLongitude, Double radius) : base(flight, startCourse, fix)
    {
        this.centerLatitude = centerLatitude;
        this.centerLongitude = centerLongitude;
        this.radius = radius;
        // Same order as in ProcedureArcSegment: fields first, then the sign of the angle sets
        // turnsLeft.
        turnsLeft = ComputeTurnAngle() < 0.0;
    }

    private double ComputeTurnAngle()
    {
        try
        {
            return ((TurnAngleHook)Module1.Invoke.Invoke(71)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    internal override bool IsClosed()
    {
        try
        {
            return ((ClosedHook)Module1.Invoke.Invoke(72)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }
}

/// <summary>
/// Segment along a course with distance and extent; its constructor fixes Course and EndCourse from
/// TurnRate and records the starting deviation from the current track.
/// </summary>
internal class CourseLeg : PathSegmentBase
{
    private delegate double SweepHook(CourseLeg leg);
    private delegate void GeometryHook(CourseLeg leg, double latitude, double longitude, double course);
    private delegate double AngleHook(CourseLeg leg);
    private delegate void ApplyHeadingHook(CourseLeg leg);
    private delegate void ApplyDirectionHook(CourseLeg leg);
    private delegate void AdvanceHook(CourseLeg leg, TimeSpan elapsed, Int32 step);
    private delegate double EndCourseHook(CourseLeg leg);
    private delegate bool ValidHook(CourseLeg leg);
    private readonly LegTracker waypoint;
    internal String Fix;
    internal Double Course;
    internal Double EndCourse;
    internal Double Distance;
    internal Double Extent;
    private Double? initialDeviation;
    private Double? cachedSweep;
    private Double? cachedAngle;
    private Double? cachedRemaining;
    /// <summary>
    /// Starts true; Reset sets it to false.
    /// </summary>
    private Boolean isNew = true;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void Reset()
    {
        // Changes only isNew; initialDeviation and the cached values stay as they are.
        isNew = false;
        return;
    }

    internal Double Sweep
    {
        get
        {
            try
            {
                // Index 73. InterceptLeg reads this property twice in its constructor, so the
                // delegate runs twice there.
                return ((SweepHook)Module1.Invoke.Invoke(73)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }
    }

    internal CourseLeg(McpPanelCallback flight, Double distance, Double extent, Double course, String fix, Boolean courseIsStart) : base(flight)
    {
        Distance = distance;
        Extent = extent;
        Course = course;
        Fix = fix;
        // With courseIsStart false, the given course is the end course and Course is moved back by
        // TurnRate: course 10 with TurnRate 30 gives (10 - 30 + 360) % 360 = 340.
        if (courseIsStart == false)
        {
            EndCourse = course;
            Course = (Course - TurnRate + 360.0) % 360.0;
        }
        else
        {
            // Here the course is the start and EndCourse moves forward: course 350 with TurnRate
            // 20 gives (350 + 20 + 360) % 360 = 10.
            Course = course;
            EndCourse = (Course + TurnRate + 360.0) % 360.0;
        }

        waypoint = new LegTracker(flight);
        // Needs Course to be final. It calls CourseOffset, which runs the delegate at index 63
        // from inside the constructor, before any subclass fields are assigned.
        initialDeviation = new Double?(AngleMath.Difference(Course + CourseOffset, flight.SystemStatus.GetTrack()));
    }

    /// <summary>
    /// Virtual so that InterceptLeg can route the same three values to its own delegate; the base
    /// uses index 74.
    /// </summary>
    internal virtual void UpdateGeometry(Double latitude, Double longitude, Double course)
    {
        try
        {
            ((GeometryHook)Module1.Invoke.Invoke(74)).Invoke(this, latitude, longitude, course);
        }
        catch
        {
            throw;
        }
    }

    internal Double Angle
    {
        get
        {
            try
            {
                return ((AngleHook)Module1.Invoke.Invoke(75)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }
    }

    private void ApplyHeading()
    {
        try
        {
            ((ApplyHeadingHook)Module1.Invoke.Invoke(76)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    private void ApplyDirection()
    {
        try
        {
            ((ApplyDirectionHook)Module1.Invoke.Invoke(77)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Index 78. ArcLeg and HoldingLeg inherit this, while InterceptLeg overrides it.
    /// </summary>
    internal override void Advance(TimeSpan elapsed, Int32 step)
    {
        try
        {
            ((AdvanceHook)Module1.Invoke.Invoke(78)).Invoke(this, elapsed, step);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Unlike the base's three-argument ComputeTurn, this takes no input and uses the delegate at
    /// index 79.
    /// </summary>
    internal double ComputeTurn()
    {
        try
        {
            return ((EndCourseHook)Module1.Invoke.Invoke(79)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override bool IsClosed()
    {
        // Always false for a plain course leg; ArcLeg, HoldingLeg and InterceptLeg override it.
        return false;
    }

    internal override bool IsValid()
    {
        try
        {
            return ((ValidHook)Module1.Invoke.Invoke(80)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }
}

/// <summary>
/// Turn from a start point to an end point with a bank limit and an optional speed limit, all fixed
/// at construction.
/// </summary>
internal class TurnLeg : PathSegmentBase
{
    private delegate void AdvanceHook(TurnLeg leg, TimeSpan elapsed, Int32 step);
    private delegate bool ClosedHook(TurnLeg leg);
    private delegate bool ValidHook(TurnLeg leg);
    private readonly Double endLatitude;
    private readonly Double endLongitude;
    private readonly float bankLimit;
    private readonly Boolean turnsRight;
    private readonly Double startLatitude;
    private readonly Double startLongitude;
    private readonly float? speedLimit;

    internal TurnLeg(McpPanelCallback flight, Double startLatitude, Double startLongitude, String turnDirection, Double endLatitude, Double endLongitude, float bankLimit, float? speedLimit) : base(flight)
    {
        this.startLatitude = startLatitude;
        this.startLongitude = startLongitude;
        this.endLatitude = endLatitude;
        this.endLongitude = endLongitude;
        this.bankLimit = bankLimit;
        this.speedLimit = speedLimit;
        // Only an R in either case counts as right: "r" gives true, while null, "L" or "RIGHT"
        // give false.
        turnsRight = turnDirection != null && turnDirection.ToUpper() == "R";
    }

    internal override void Advance(TimeSpan elapsed, Int32 step)
    {
        try
        {
            ((AdvanceHook)Module1.Invoke.Invoke(81)).Invoke(this, elapsed, step);
        }
        catch
        {
            throw;
        }
    }

    internal override bool IsClosed()
    {
        try
        {
            return ((ClosedHook)Module1.Invoke.Invoke(82)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    internal override bool IsValid()
    {
        try
        {
            return ((ValidHook)Module1.Invoke.Invoke(83)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }
}

/// <summary>
/// Course leg with a hold number, built like ArcLeg with courseIsStart true; it differs in its
/// closed check at index 84.
/// </summary>
internal class HoldingLeg : CourseLeg
{
    private delegate bool ClosedHook(HoldingLeg leg);
    private readonly int holdIndex;

    internal HoldingLeg(McpPanelCallback flight, int holdIndex, double distance, double extent, double course, string fix) : base(flight, distance, extent, course, fix, true)
    {
        this.holdIndex = holdIndex;
    }

    internal override bool IsClosed()
    {
        try
        {
            return ((ClosedHook)Module1.Invoke.Invoke(84)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }
}

/// <summary>
/// Procedure segment tagged with a turn number and closed through the delegate at index 85;
/// turnIndex is writable, unlike holdIndex in ProcedureHoldLeg.
/// </summary>
internal class ProcedureTurnLeg : ProcedureSegmentBase
{
    private delegate bool ClosedHook(ProcedureTurnLeg leg);
    private Int32 turnIndex;

    internal ProcedureTurnLeg(McpPanelCallback flight, Int32 turnIndex, Double startCourse, String fix) : base(flight, startCourse, fix)
    {
        this.turnIndex = turnIndex;
    }

    internal override bool IsClosed()
    {
        try
        {
            return ((ClosedHook)Module1.Invoke.Invoke(85)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }
}

/// <summary>
/// Like ProcedureTurnLeg but with a read-only hold number and its closed check at index 86.
/// </summary>
internal class ProcedureHoldLeg : ProcedureSegmentBase
{
    private delegate bool ClosedHook(ProcedureHoldLeg leg);
    private readonly Int32 holdIndex;

    internal ProcedureHoldLeg(McpPanelCallback flight, Int32 holdIndex, Double startCourse, String fix) : base(flight, startCourse, fix)
    {
        this.holdIndex = holdIndex;
    }

    internal override bool IsClosed()
    {
        try
        {
            return ((ClosedHook)Module1.Invoke.Invoke(86)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }
}

/// <summary>
/// Course leg that starts from the current track and derives an intercept course at right angles to
/// EndCourse in its constructor; geometry, stepping, closing and Intercept go through indexes 87 to
/// 90.
/// </summary>
internal class InterceptLeg : CourseLeg
{
    private delegate void GeometryHook(InterceptLeg leg, double latitude, double longitude, double course);
    private delegate void AdvanceHook(InterceptLeg leg, TimeSpan elapsed, Int32 step);
    private delegate bool ClosedHook(InterceptLeg leg);
    private delegate void InterceptHook(InterceptLeg leg);
    private double interceptDistance;
    private double interceptExtent;
    private readonly float? speedLimit;
    private LegTracker interceptTracker;
    private Double currentCourse;
    private readonly Double sweepMagnitude;
    private Boolean isReversed = false;
    private readonly Double interceptCourse;
    private bool interceptFlag;

    internal InterceptLeg(McpPanelCallback flight, double distance, double extent, double course, string fix, float? speedLimit, bool interceptFlag) : base(flight, distance, extent, course, fix, true)
    {
        // These assignments run after the base constructor, so the CourseOffset call made there
        // cannot see them.
        interceptDistance = distance;
        interceptExtent = extent;
        this.speedLimit = speedLimit;
        this.interceptFlag = interceptFlag;
        interceptTracker = new LegTracker(flight);
        // Seeded from the live track; SetCurrentCourse replaces it later.
        currentCourse = flight.SystemStatus.GetTrack();
        sweepMagnitude = Math.Abs(Sweep);
        // Turns 90 degrees off EndCourse, against the sign of Sweep: EndCourse 30 with a positive
        // Sweep gives -60, which the next line wraps to 300. A zero Sweep takes the +90 side.
        interceptCourse = EndCourse + (Sweep > 0.0 ? -90 : 90);
        interceptCourse = (interceptCourse + 360.0) % 360.0;
        // Marks the leg reversed when the track plus 180 and Course differ by less than 10
        // degrees, as AngleMath.Difference measures it.
        if (Math.Abs(AngleMath.Difference(currentCourse + 180.0, Course)) < 10.0)
        {
            isReversed = true;
        }
    }

    internal override void UpdateGeometry(double latitude, double longitude, double course)
    {
        try
        {
            ((GeometryHook)Module1.Invoke.Invoke(87)).Invoke(this, latitude, longitude, course);
        }
        catch
        {
            throw;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SetCurrentCourse(double course)
    {
        // Only stores the value; the intercept course and isReversed are not recomputed.
        currentCourse = course;
        return;
    }

    internal override void Advance(TimeSpan elapsed, int step)
    {
        try
        {
            ((AdvanceHook)Module1.Invoke.Invoke(88)).Invoke(this, elapsed, step);
        }
        catch
        {
            throw;
        }
    }

    internal override bool IsClosed()
    {
        try
        {
            return ((ClosedHook)Module1.Invoke.Invoke(89)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Takes no arguments and returns nothing; all of its work happens in the delegate at index 90.
    /// </summary>
    internal void Intercept()
    {
        try
        {
            ((InterceptHook)Module1.Invoke.Invoke(90)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }
}
}
