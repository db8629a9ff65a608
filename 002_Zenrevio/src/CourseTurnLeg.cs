/// <summary>
/// A course leg with three stored values and a turn direction fixed at construction. The three
/// values are assigned before the fetched turn-angle delegate runs; a negative result marks a left
/// turn, while zero or a positive result does not. Completion is decided by a second fetched
/// delegate.
/// </summary>
internal class CourseTurnLeg : CourseLeg
{
    private readonly double _firstValue;
    private readonly double _secondValue;
    private readonly double _thirdValue;
    private readonly bool _isLeftTurn;
    internal CourseTurnLeg(AutopilotPanel context, double course, string waypointName, double firstValue, double secondValue, double thirdValue) : base(context, course, waypointName)
    {
        _firstValue = firstValue;
        _secondValue = secondValue;
        _thirdValue = thirdValue;
        _isLeftTurn = GetTurnAngle() < 0D;
    }
    private double GetTurnAngle()
    {
        return ((TurnAngleGetter)Module1.Invoke.Invoke(1434)).Invoke(this);
    }
    internal override bool IsComplete()
    {
        return ((IsCompleteHandler)Module1.Invoke.Invoke(1435)).Invoke(this);
    }
    private delegate double TurnAngleGetter(CourseTurnLeg leg);
    private delegate bool IsCompleteHandler(CourseTurnLeg leg);
}
