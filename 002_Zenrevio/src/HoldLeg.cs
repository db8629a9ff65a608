/*
 * Describes a holding pattern by inbound course, leg time, waypoint, an optional altitude limit
 * and an overfly flag. The constructor asks AngleMath.ComputeHoldEntry for an entry, keeps only
 * the entry track and whether the call failed, then builds a HeadingMode for the panel. Execute,
 * GetTurnAngle and IsComplete each run a numbered handler with this leg.
 */
using System;

internal class HoldLeg : Leg
{
	private readonly double _inboundCourse;

	private readonly double _legTime;

	private readonly HeadingMode _headingMode;

	private string _waypointName;

	private double _entryTrack;

	private readonly float? _altitudeLimit;

	private readonly bool _overfly;

	private bool _entryUnavailable;

	internal HoldLeg(AutopilotPanel context, double inboundCourse, double legTime, string waypointName, float? altitudeLimit, bool overfly)
		: base(context)
	{
		_inboundCourse = inboundCourse;
		_legTime = legTime;
		_waypointName = waypointName;
		_altitudeLimit = altitudeLimit;
		_overfly = overfly;
		// Passes 25.0 as a fixed argument and discards four of the five outputs. _entryUnavailable
		// is the negation of the returned flag, and _entryTrack is assigned through its out
		// parameter either way.
		_entryUnavailable = !AngleMath.ComputeHoldEntry(Speed, Altitude, context.Aircraft.Heading, TurnRadius, 25.0, waypointName, inboundCourse, legTime, out double _, out double _, out string _, out _entryTrack, out double _);
		_headingMode = new HeadingMode(context);
	}

	internal override void Execute(TimeSpan elapsed, int step)
	{
		((AdvanceHandler)Module1.Invoke.Invoke(1455)).Invoke(this, elapsed, step);
	}

	internal double GetTurnAngle()
	{
		return ((TurnAngleHandler)Module1.Invoke.Invoke(1456)).Invoke(this);
	}

	internal override bool IsComplete()
	{
		return ((CompleteHandler)Module1.Invoke.Invoke(1457)).Invoke(this);
	}

	private delegate void AdvanceHandler(HoldLeg leg, TimeSpan elapsed, int step);

	private delegate double TurnAngleHandler(HoldLeg leg);

	private delegate bool CompleteHandler(HoldLeg leg);
}
