/*
 * Holds the parameters of a hold: fix position, course, leg length, an altitude limit, an optional
 * speed limit and a turn side. Every field is read-only and set once in the constructor.
 * Execution, completion and start checks all run through delegates fetched by key.
 */
using System;

internal class HoldPatternLeg : Leg
{
    private readonly double _course;
    private readonly double _legLength;
    private readonly float _altitudeLimit;
    private readonly bool _isRightTurn;
    private readonly double _fixLatitude;
    private readonly double _fixLongitude;
    private readonly float? _speedLimit;
    
    internal HoldPatternLeg(AutopilotPanel context, double fixLatitude, double fixLongitude, string turnDirection, double course, double legLength, 
        float altitudeLimit, float? speedLimit) : base(context)
    {
        _fixLatitude = fixLatitude;
        _fixLongitude = fixLongitude;
        _course = course;
        _legLength = legLength;
        _altitudeLimit = altitudeLimit;
        _speedLimit = speedLimit;
        // Only a non-null direction whose upper-case form is "R" selects a right turn. So "r"
        // gives a right turn, while null, empty or "L" give a left one.
        _isRightTurn = turnDirection != null && turnDirection.ToUpper() == "R";
    }
    internal override void Execute(TimeSpan elapsed, int index)
    {
        ((ExecuteHandler)Module1.Invoke.Invoke(1444)).Invoke(this, elapsed, index);
    }
    internal override bool IsComplete()
    {
        return ((IsCompleteHandler)Module1.Invoke.Invoke(1445)).Invoke(this);
    }
    internal override bool CanStart()
    {
        return ((CanStartHandler)Module1.Invoke.Invoke(1446)).Invoke(this);
    }
    private delegate void ExecuteHandler(HoldPatternLeg leg, TimeSpan elapsed, int index);
    private delegate bool IsCompleteHandler(HoldPatternLeg leg);
    private delegate bool CanStartHandler(HoldPatternLeg leg);
}
