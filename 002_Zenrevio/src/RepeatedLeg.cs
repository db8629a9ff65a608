/// <summary>
/// A course segment with a fixed repeat count; its completion check is a delegate fetched by key
/// and called with this leg.
/// </summary>
internal class RepeatedLeg : SegmentLeg
{
    private readonly int _repeatCount;
    internal RepeatedLeg(AutopilotPanel context, int repeatCount, double course, string waypointName) : base(context, course, waypointName)
    {
        _repeatCount = repeatCount;
    }
    internal override bool IsComplete()
    {
        return ((IsCompleteHandler)Module1.Invoke.Invoke(1449)).Invoke(this);
    }
    private delegate bool IsCompleteHandler(RepeatedLeg leg);
}
