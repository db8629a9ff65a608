/// <summary>
/// A segment leg with the same fields as CourseTurnLeg, but it executes through SegmentLeg. Three
/// values are stored before the fetched turn-angle delegate runs, and a negative result fixes the
/// turn as left for the whole life of the leg. Completion comes from its own fetched delegate.
/// </summary>
internal class TurnLeg2 : SegmentLeg
{
    private readonly double _firstValue;
    private readonly double _secondValue;
    private readonly double _thirdValue;
    private readonly bool _isLeftTurn;
    internal TurnLeg2(AutopilotPanel context, double course, string waypointName, double firstValue, double secondValue, double thirdValue) : base(context, course, waypointName)
    {
        _firstValue = firstValue;
        _secondValue = secondValue;
        _thirdValue = thirdValue;
        _isLeftTurn = GetTurnAngle() < 0d;
    }
    private double GetTurnAngle()
    {
        return ((TurnAngleGetter)Module1.Invoke.Invoke(1431)).Invoke(this);
    }
    internal override bool IsComplete()
    {
        return ((IsCompleteHandler)Module1.Invoke.Invoke(1432)).Invoke(this);
    }
    private delegate double TurnAngleGetter(TurnLeg2 leg);
    private delegate bool IsCompleteHandler(TurnLeg2 leg);
}
