/// <summary>
/// A CourseLeg that stores a center point and a distance; a numbered handler from Module1.Invoke
/// decides completion.
/// </summary>
internal class DmeArcLeg : CourseLeg
{
	private readonly double _centerLatitude;

	private readonly double _centerLongitude;

	private readonly double _distance;

	private readonly bool _startsOutside;

	internal DmeArcLeg(AutopilotPanel context, double course, string waypointName, double centerLatitude, double centerLongitude, double distance)
		: base(context, course, waypointName)
	{
		_centerLatitude = centerLatitude;
		_centerLongitude = centerLongitude;
		_distance = distance;
		// Set once here, from AngleMath.GetDistance with the leg's Speed and Altitude values and
		// the center. Only a strictly greater result marks the leg as starting outside.
		_startsOutside = AngleMath.GetDistance(Speed, Altitude, centerLatitude, centerLongitude) > distance;
	}

	internal override bool IsComplete()
	{
		return ((CompleteHandler)Module1.Invoke.Invoke(1459)).Invoke(this);
	}

	private delegate bool CompleteHandler(DmeArcLeg leg);
}
