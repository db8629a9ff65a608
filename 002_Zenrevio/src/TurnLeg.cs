/// <summary>
/// A non-flyby ArcLeg from a start point toward a destination point that also keeps an optional
/// altitude limit and an overfly flag; handler 1454 decides completion.
/// </summary>
internal class TurnLeg : ArcLeg
{
	private readonly double _toLatitude;

	private readonly double _toLongitude;

	private readonly float? _altitudeLimit;

	private readonly bool _overfly;

	/// <summary>
	/// The track passed to the base is the AngleMath bearing from the start point to the
	/// destination, computed before the body stores the destination.
	/// </summary>
	internal TurnLeg(AutopilotPanel context, double latitude, double longitude, double toLatitude, double toLongitude, string waypointName, float? altitudeLimit, bool overfly)
		: base(context, latitude, longitude, AngleMath.GetBearing(latitude, longitude, toLatitude, toLongitude), waypointName, flyby: false)
	{
		_toLatitude = toLatitude;
		_toLongitude = toLongitude;
		_altitudeLimit = altitudeLimit;
		_overfly = overfly;
	}

	internal override bool IsComplete()
	{
		return ((CompleteHandler)Module1.Invoke.Invoke(1454)).Invoke(this);
	}

	private delegate bool CompleteHandler(TurnLeg leg);
}
