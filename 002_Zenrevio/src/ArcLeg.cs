/*
 * Stores a leg defined by a centre latitude and longitude, with its course kept both as magnetic
 * (InitialCourse) and true (TrueCourse), each derived once at construction from the aircraft's
 * magnetic variation. Most behaviour runs through delegates fetched at run time from
 * Module1.Invoke by a fixed key, cast to the matching private delegate type and passed this
 * instance: turn and sweep angles, updates, recalculation, execution and the start check. The base
 * arc never reports completion itself, so subclasses override IsComplete.
 */
using System;
using System.Runtime.CompilerServices;

internal class ArcLeg : Leg
{
    private readonly HeadingMode _headingMode;
    internal string WaypointName;
    internal double InitialCourse;
    internal double TrueCourse;
    internal double CenterLatitude;
    internal double CenterLongitude;
    /// <summary>
    /// Starts true, and ClearFirstPass is the only shown code that changes it; nothing here sets it
    /// back to true.
    /// </summary>
    private bool _isFirstPass = true;
    double? _initialHeadingError, _storedValueA, _storedValueB, 
        _storedValueC;
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void ClearFirstPass()
    {
        _isFirstPass = false;
    }
    
    internal double TurnAngle
    {
        get
        {
            return ((TurnAngleGetter)Module1.Invoke.Invoke(1436)).Invoke(this);
        }
    }

    internal ArcLeg(AutopilotPanel context, double centerLatitude, double centerLongitude, double course, string waypointName, 
        bool isMagneticCourse) : base(context)
    {
        CenterLatitude = centerLatitude;
        CenterLongitude = centerLongitude;
        InitialCourse = course;
        WaypointName = waypointName;
        // A true course is turned into magnetic by subtracting variation. For example, course 10
        // with variation 15 gives (10 - 15 + 360) % 360 = 355.
        if (!isMagneticCourse)
        {
            TrueCourse = course;
            InitialCourse = (InitialCourse - MagneticVariation + 360) % 360;
        }
        else
        {
            // A magnetic course is turned into true by adding variation. For example, 350 with
            // variation 15 gives 725 % 360 = 5.
            InitialCourse = course;
            TrueCourse = (InitialCourse + MagneticVariation + 360) % 360;
        }

        _headingMode = new HeadingMode(context);

        // Computed once from the aircraft heading at construction, so later heading changes leave
        // it as it is. Distance is read here before any subclass constructor body has run.
        _initialHeadingError = AngleMath.Difference(
            InitialCourse + Distance, 
            context.Aircraft.Heading);
    }
    internal virtual void Update(double value1, double value2, double value3)
    {
        ((UpdateHandler)Module1.Invoke.Invoke(1437)).Invoke(this, value1, value2, value3);
    }
    internal double SweepAngle
    {
        get
        {
            return ((SweepAngleGetter)Module1.Invoke.Invoke(1438)).Invoke(this);
        }
    }
    private void Recalculate()
    {
        ((RecalculateHandler)Module1.Invoke.Invoke(1439)).Invoke(this);
    }
    private void Complete()
    {
        ((CompleteHandler)Module1.Invoke.Invoke(1440)).Invoke(this);
    }
    internal override void Execute(TimeSpan elapsed, int index)
    {
        ((ExecuteHandler)Module1.Invoke.Invoke(1441)).Invoke(this, elapsed, index);
    }
    internal double Evaluate()
    {
        return ((EvaluateHandler)Module1.Invoke.Invoke(1442)).Invoke(this);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override bool IsComplete()
    {
        return false;
    }

    internal override bool CanStart()
    {
        return ((CanStartHandler)Module1.Invoke.Invoke(1443)).Invoke(this);
    }

    private delegate double TurnAngleGetter(ArcLeg leg);
    private delegate void UpdateHandler(ArcLeg leg, double value1, double value2, double value3);
    private delegate double SweepAngleGetter(ArcLeg leg);
    private delegate void RecalculateHandler(ArcLeg leg);
    private delegate void CompleteHandler(ArcLeg leg);
    private delegate void ExecuteHandler(ArcLeg leg, TimeSpan elapsed, int index);
    private delegate double EvaluateHandler(ArcLeg leg);
    private delegate bool CanStartHandler(ArcLeg leg);
}
