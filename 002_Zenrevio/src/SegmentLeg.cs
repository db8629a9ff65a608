/*
 * An abstract course leg that replaces CourseLeg's execution with its own fetched delegate;
 * ContinuousLeg, CountedLeg, RepeatedLeg and TurnLeg2 all inherit it.
 */
using System;

internal abstract class SegmentLeg : CourseLeg
{
    internal SegmentLeg(AutopilotPanel context, double course, string waypointName) : base(context, course, waypointName)
    {
    }
    internal override void Execute(TimeSpan elapsed, int index)
    {
        ((ExecuteHandler)Module1.Invoke.Invoke(1430)).Invoke(this, elapsed, index);
    }
    private delegate void ExecuteHandler(SegmentLeg leg, TimeSpan elapsed, int index);
}
