/// <summary>
/// A course segment that holds an integer count; its completion is decided by a delegate fetched by
/// key and called with this leg.
/// </summary>
internal class CountedLeg : SegmentLeg
{
    private int _count;
    internal CountedLeg(AutopilotPanel context, int count, double course, string waypointName) : base(context, course, waypointName)
    {
        _count = count;
    }
    internal override bool IsComplete()
    {
        return ((IsCompleteHandler)Module1.Invoke.Invoke(1448)).Invoke(this);
    }
    private delegate bool IsCompleteHandler(CountedLeg leg);
}
