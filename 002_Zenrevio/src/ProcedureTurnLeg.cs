/// <summary>
/// A CourseLeg from a course and a waypoint name that keeps the Leg that follows it; handler 1462
/// decides completion.
/// </summary>
internal class ProcedureTurnLeg : CourseLeg
{
	private readonly Leg _nextLeg;

	internal ProcedureTurnLeg(AutopilotPanel context, double course, string waypointName, Leg nextLeg)
		: base(context, course, waypointName)
	{
		_nextLeg = nextLeg;
	}

	internal override bool IsComplete()
	{
		return ((CompleteHandler)Module1.Invoke.Invoke(1462)).Invoke(this);
	}

	private delegate bool CompleteHandler(ProcedureTurnLeg leg);
}
