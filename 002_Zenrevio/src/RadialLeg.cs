/// <summary>
/// A flyby ArcLeg that also stores a center point and a distance and records whether its start
/// point lies beyond that distance; a numbered handler from Module1.Invoke decides completion.
/// </summary>
internal class RadialLeg : ArcLeg
{
	private readonly double _centerLatitude;

	private readonly double _centerLongitude;

	private readonly double _distance;

	private readonly bool _startsOutside;

	internal RadialLeg(AutopilotPanel context, double latitude, double longitude, double track, string waypointName, double centerLatitude, double centerLongitude, double distance)
		: base(context, latitude, longitude, track, waypointName, flyby: true)
	{
		_centerLatitude = centerLatitude;
		_centerLongitude = centerLongitude;
		_distance = distance;
		// Unlike the segment and arc legs, this measures from the latitude and longitude arguments
		// themselves; a strictly greater distance counts as outside.
		_startsOutside = AngleMath.GetDistance(latitude, longitude, centerLatitude, centerLongitude) > distance;
	}

	internal override bool IsComplete()
	{
		return ((CompleteHandler)Module1.Invoke.Invoke(1458)).Invoke(this);
	}

	private delegate bool CompleteHandler(RadialLeg leg);
}
