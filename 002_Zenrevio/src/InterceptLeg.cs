/*
 * An arc leg built on a magnetic course. At construction it also records the current heading as an
 * intercept angle, a perpendicular true course, and whether the aircraft is heading roughly
 * opposite the course. The update, execution, completion and advance delegates, each fetched by
 * key, receive this leg. SetInterceptAngle replaces the starting heading.
 */
using System;
using System.Runtime.CompilerServices;

internal class InterceptLeg : ArcLeg
{
    private double _centerLatitude;
    private double _centerLongitude;
    private readonly float? _speedLimit;
    private HeadingMode _interceptHeadingMode;
    private double _interceptAngle;
    private readonly double _absoluteTurnAngle;
    private bool _isOpposite;
    private readonly double _perpendicularCourse;
    private bool _useAlternate;
    internal InterceptLeg(AutopilotPanel context, double centerLatitude, double centerLongitude, double course, string waypointName, 
        float? speedLimit, bool useAlternate) : base(context, centerLatitude, centerLongitude, course, waypointName, true)
    {
        _centerLatitude = centerLatitude;
        _centerLongitude = centerLongitude;
        _speedLimit = speedLimit;
        _useAlternate = useAlternate;
        _interceptHeadingMode = new HeadingMode(context);
        _interceptAngle = context.Aircraft.Heading;
        _absoluteTurnAngle = Math.Abs(TurnAngle);
        // Offsets the true course by 90 degrees against the sign of TurnAngle, then wraps the
        // result. For example, true course 30 with a positive turn angle gives -60, and (-60 +
        // 360) % 360 = 300.
        _perpendicularCourse = TrueCourse + (TurnAngle > 0 ? -90 : 90);
        _perpendicularCourse = (_perpendicularCourse + 360) % 360;
        // Flags the opposite case when the heading plus 180 lies within 10 degrees of the initial
        // course. For example, heading 95 and course 270 compare 275 with 270.
        if (Math.Abs(AngleMath.Difference(
            _interceptAngle + 180, InitialCourse)) < 10)
        {
            _isOpposite = true;
        }
    }

    internal override void Update(double value1, double value2, double value3)
    {
        ((UpdateHandler)Module1.Invoke.Invoke(1450)).Invoke(this, value1, value2, value3);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SetInterceptAngle(double angle)
    {
        _interceptAngle = angle;
    }
    
    internal override void Execute(TimeSpan elapsed, int index)
    {
        ((ExecuteHandler)Module1.Invoke.Invoke(1451)).Invoke(this, elapsed, index);
    }

    internal override bool IsComplete()
    {
        return ((IsCompleteHandler)Module1.Invoke.Invoke(1452)).Invoke(this);
    }

    internal void Advance()
    {
        ((AdvanceHandler)Module1.Invoke.Invoke(1453)).Invoke(this);
    }
    
    private delegate void UpdateHandler(InterceptLeg leg, double value1, double value2, double value3);
    private delegate void ExecuteHandler(InterceptLeg leg, TimeSpan elapsed, int index);
    private delegate bool IsCompleteHandler(InterceptLeg leg);
    private delegate void AdvanceHandler(InterceptLeg leg);
}
