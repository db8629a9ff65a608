/*
 * A NavLeg that always reports VERTICAL_SPEED, takes a snapshot of the aircraft altitude at
 * construction and owns an AltitudeAcquireMode for the same panel. Its two Advance overloads and
 * its IsExpired override each run a numbered handler from Module1.Invoke.
 */
using System;

internal class VerticalSpeedLeg : NavLeg
{
	private double _initialAltitude;

	private readonly AltitudeAcquireMode _altitudeMode;

	/// <summary>
	/// The constructor does not assign this field, so it starts at 0.0 until something sets it.
	/// </summary>
	private double _targetVerticalSpeed;

	internal VerticalSpeedLeg(AutopilotPanel context)
		: base(context)
	{
		_initialAltitude = context.Aircraft.Altitude;
		_altitudeMode = new AltitudeAcquireMode(context);
	}

	internal override void Advance(TimeSpan elapsed)
	{
		((AdvanceHandler)Module1.Invoke.Invoke(1476)).Invoke(this, elapsed);
	}

	/// <summary>
	/// The step-count overload has its own handler number; the one-argument Advance does not route
	/// through it.
	/// </summary>
	internal void Advance(TimeSpan elapsed, int step)
	{
		((AdvanceStepHandler)Module1.Invoke.Invoke(1477)).Invoke(this, elapsed, step);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal override ObdeTro.NavModeEnum GetNavMode()
	{
		return ObdeTro.NavModeEnum.VERTICAL_SPEED;
	}

	internal override bool IsExpired(TimeSpan elapsed)
	{
		return ((ExpiredHandler)Module1.Invoke.Invoke(1478)).Invoke(this, elapsed);
	}

	private delegate void AdvanceHandler(VerticalSpeedLeg leg, TimeSpan elapsed);

	private delegate void AdvanceStepHandler(VerticalSpeedLeg leg, TimeSpan elapsed, int step);

	private delegate bool ExpiredHandler(VerticalSpeedLeg leg, TimeSpan elapsed);
}
