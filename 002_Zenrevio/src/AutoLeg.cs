/*
 * Builds a NavLeg that records the aircraft altitude at creation, owns its own AltitudeAcquireMode
 * on the same panel, and carries armed, engaged and captured flags plus an optional target
 * altitude. Per-tick work, bank computation and the nav-mode answer each run through a handler
 * fetched by number from Module1.Invoke, cast to the matching private delegate type and called
 * with this leg.
 */
using System;

internal class AutoLeg : NavLeg
{
	private readonly AltitudeAcquireMode _altitudeMode;

	internal bool IsArmed;

	private double _initialAltitude;

	private int _step;

	internal bool IsEngaged;

	/// <summary>
	/// Left null by the constructor, so no target exists until something assigns one.
	/// </summary>
	private int? _targetAltitude;

	public bool IsCaptured;

	internal AutoLeg(AutopilotPanel context, bool isArmed)
		: base(context)
	{
		IsArmed = isArmed;
		// Snapshot of Context.Aircraft.Altitude when the leg is built; the field is not readonly,
		// so it can be reassigned later.
		_initialAltitude = Context.Aircraft.Altitude;
		_altitudeMode = new AltitudeAcquireMode(Context);
	}

	internal override void Advance(TimeSpan elapsed)
	{
		((AdvanceHandler)Module1.Invoke.Invoke(1469)).Invoke(this, elapsed);
	}

	private double ComputeBank(double track, double target)
	{
		return ((ComputeBankHandler)Module1.Invoke.Invoke(1470)).Invoke(this, track, target);
	}

	/// <summary>
	/// This overload takes a step count along with the elapsed time. The single-argument override
	/// does not call it; each overload goes to its own handler number.
	/// </summary>
	internal void Advance(TimeSpan elapsed, int step)
	{
		((AdvanceStepHandler)Module1.Invoke.Invoke(1471)).Invoke(this, elapsed, step);
	}

	internal override ObdeTro.NavModeEnum GetNavMode()
	{
		return ((NavModeHandler)Module1.Invoke.Invoke(1472)).Invoke(this);
	}

	private delegate void AdvanceHandler(AutoLeg leg, TimeSpan elapsed);

	private delegate double ComputeBankHandler(AutoLeg leg, double track, double target);

	private delegate void AdvanceStepHandler(AutoLeg leg, TimeSpan elapsed, int step);

	private delegate ObdeTro.NavModeEnum NavModeHandler(AutoLeg leg);
}
