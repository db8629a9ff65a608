/*
 * Wraps one BeldaLor.HoldingOp, copies its exit flag and builds an inner leg from it. When isTurn
 * is set, that leg is a HoldPatternLeg around the op's center and radius; otherwise it is a
 * non-flyby ArcLeg along the op's true track.
 */
using System;

internal class HoldingExitLeg : Leg
{
	private bool _exit;

	private BeldaLor.HoldingOp _holdingOp;

	private Leg _currentLeg;

	internal HoldingExitLeg(AutopilotPanel context, BeldaLor.HoldingOp holdingOp)
		: base(context)
	{
		_holdingOp = holdingOp;
		_exit = holdingOp.exit;
		if (holdingOp.isTurn)
		{
			// The turn direction is passed as "R" when rightTurn is set and "L" otherwise; the
			// radius is narrowed to float.
			_currentLeg = new HoldPatternLeg(context, holdingOp.lat, holdingOp.lon, (holdingOp.rightTurn ? "R" : "L"), holdingOp.centerLat, holdingOp.centerLon, (float)holdingOp.radius, null);
		}
		else
		{
			_currentLeg = new ArcLeg(context, holdingOp.lat, holdingOp.lon, holdingOp.trueTrack, holdingOp.rightTurn ? "R" : "L", flyby: false);
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal override bool IsComplete()
	{
		// Completion is only the exit flag taken from the op, unless it is reassigned after
		// construction.
		return _exit;
	}

	internal override void Execute(TimeSpan elapsed, int step)
	{
		((AdvanceHandler)Module1.Invoke.Invoke(1463)).Invoke(this, elapsed, step);
	}

	private delegate void AdvanceHandler(HoldingExitLeg leg, TimeSpan elapsed, int step);
}
