/*
 * The base for course-following legs. It stores the given course and a true course equal to the
 * course plus current magnetic variation, with no wrap (350 plus 15 gives 365). It also creates a
 * HeadingMode for the panel.
 */
using System;

internal abstract class CourseLeg : Leg
{
    protected HeadingMode Geo;
    internal double StartCourse;
    internal double TrueCourse;
    protected string WaypointName;
    internal CourseLeg(AutopilotPanel context, double course, string waypointName) : base(context)
    {
        Geo = new HeadingMode(context);
        StartCourse = course;
        TrueCourse = course + MagneticVariation;
        WaypointName = waypointName;
    }
    internal override void Execute(TimeSpan elapsed, int index)
    {
        ((ExecuteHandler)Module1.Invoke.Invoke(1429)).Invoke(this, elapsed, index);
    }
    private delegate void ExecuteHandler(CourseLeg leg, TimeSpan elapsed, int index);
}
