/*
 * A NavLeg that always reports the TOGA nav mode and adds no state of its own. Advance and the
 * IsExpired override, which replaces the base default of true, each run a numbered handler with
 * this leg and the elapsed time.
 */
using System;

internal class ToGaLeg : NavLeg
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal ToGaLeg(AutopilotPanel context)
		: base(context)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal override ObdeTro.NavModeEnum GetNavMode()
	{
		return ObdeTro.NavModeEnum.TOGA;
	}

	internal override void Advance(TimeSpan elapsed)
	{
		((AdvanceHandler)Module1.Invoke.Invoke(1474)).Invoke(this, elapsed);
	}

	internal override bool IsExpired(TimeSpan elapsed)
	{
		return ((ExpiredHandler)Module1.Invoke.Invoke(1475)).Invoke(this, elapsed);
	}

	private delegate void AdvanceHandler(ToGaLeg leg, TimeSpan elapsed);

	private delegate bool ExpiredHandler(ToGaLeg leg, TimeSpan elapsed);
}
