/*
 * A course segment that never reports completion itself; its execution is inherited unchanged from
 * SegmentLeg.
 */
using System.Runtime.CompilerServices;

internal class ContinuousLeg : SegmentLeg
{
    internal ContinuousLeg(AutopilotPanel context, double course, string waypointName) : base(context, course, waypointName)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override bool IsComplete()
    {
        return false;
    }
}
