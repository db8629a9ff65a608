/// <summary>
/// A SegmentLeg that stores a center point and a distance; a handler fetched by number from
/// Module1.Invoke runs its completion check.
/// </summary>
internal class DistanceSegmentLeg : SegmentLeg
{
	private readonly double _centerLatitude;

	private readonly double _centerLongitude;

	private readonly double _distance;

	private readonly bool _startsOutside;

	internal DistanceSegmentLeg(AutopilotPanel context, double course, string waypointName, double centerLatitude, double centerLongitude, double distance)
		: base(context, course, waypointName)
	{
		_centerLatitude = centerLatitude;
		_centerLongitude = centerLongitude;
		_distance = distance;
		// Fixed at construction. It is true only when AngleMath.GetDistance, given the leg's Speed
		// and Altitude values and the center, is strictly greater than distance, so an equal
		// result is not outside.
		_startsOutside = AngleMath.GetDistance(Speed, Altitude, centerLatitude, centerLongitude) > distance;
	}

	internal override bool IsComplete()
	{
		return ((CompleteHandler)Module1.Invoke.Invoke(1460)).Invoke(this);
	}

	private delegate bool CompleteHandler(DistanceSegmentLeg leg);
}
