/// <summary>
/// A SegmentLeg built from a course and a waypoint name that also keeps the Leg that follows it;
/// handler 1461 from Module1.Invoke decides completion.
/// </summary>
internal class ConnectorLeg : SegmentLeg
{
	private readonly Leg _nextLeg;

	internal ConnectorLeg(AutopilotPanel context, double course, string waypointName, Leg nextLeg)
		: base(context, course, waypointName)
	{
		_nextLeg = nextLeg;
	}

	internal override bool IsComplete()
	{
		return ((CompleteHandler)Module1.Invoke.Invoke(1461)).Invoke(this);
	}

	private delegate bool CompleteHandler(ConnectorLeg leg);
}
