/// <summary>
/// An arc leg on a magnetic course with a fixed repeat count. Its completion comes from a delegate
/// fetched by key, replacing the base arc's constant false.
/// </summary>
internal class RepeatedArcLeg : ArcLeg
{
    private readonly int _repeatCount;
    internal RepeatedArcLeg(AutopilotPanel context, int repeatCount, double centerLatitude, double centerLongitude, double course, 
        string waypointName) : base(context, centerLatitude, centerLongitude, course, waypointName, true)
    {
        _repeatCount = repeatCount;
    }
    internal override bool IsComplete()
    {
        return ((IsCompleteHandler)Module1.Invoke.Invoke(1447)).Invoke(this);
    }
    private delegate bool IsCompleteHandler(RepeatedArcLeg leg);
}
