/// <summary>
/// An arc leg on a magnetic course that also keeps its own copy of the centre coordinates and a
/// radius. Whether the arc is finished is decided by a delegate fetched by key and called with this
/// leg.
/// </summary>
internal class RadiusArcLeg : ArcLeg
{
    private readonly double _centerLatitude;
    private readonly double _centerLongitude;
    private readonly double _radius;
    internal RadiusArcLeg(AutopilotPanel context, double centerLatitude, double centerLongitude, double initialCourse, string waypointName, double radius) : base(context, centerLatitude, centerLongitude, initialCourse, waypointName, true)
    {
        _centerLatitude = centerLatitude;
        _centerLongitude = centerLongitude;
        _radius = radius;
    }
    internal override bool IsComplete()
    {
        return ((IsCompleteHandler)Module1.Invoke.Invoke(1433)).Invoke(this);
    }
    private delegate bool IsCompleteHandler(RadiusArcLeg leg);
}
