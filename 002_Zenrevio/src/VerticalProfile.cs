/// <summary>
/// Groups state tied to one route database: flags, four optional bounds, an AirData reference and
/// three segment slots, which start null; each segment holds optional start and end positions and
/// altitudes plus an owning AirData.
/// </summary>
internal class VerticalProfile
{
    public bool HasRoute;

    public RouteDatabase routeDatabase;

    public bool IsValid;

    public double? LowerBound;

    public double? UpperBound;

    public double? LeftBound;

    public double? RightBound;

    public AirData AirData;

    public RouteSegment[] segments = new RouteSegment[3];

    internal VerticalProfile(RouteDatabase e)
    {
        routeDatabase = e;
    }

    public class RouteSegment
    {
        public double? StartLatitude;

        public double? StartLongitude;

        public double? EndLatitude;

        public double? EndLongitude;

        public double? StartAltitude;

        public double? EndAltitude;

        public AirData Owner;
    }
}
