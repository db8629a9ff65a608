/*
 * A NavLeg that always reports LNAV and holds an inner Leg plus a direct flag set at construction.
 * Advancing, expiry, the current phase number, refreshing the inner leg and building a Leg from a
 * pair of ObdeTro.LNAVLeg values each go through a numbered handler. Refresh is a thin entry point
 * to the private UpdateCurrentLeg.
 */
using System;

internal class TransitionLeg : NavLeg
{
	/// <summary>
	/// The constructor does not set this field, so it stays null until something assigns it.
	/// </summary>
	private Leg _currentLeg;

	private bool _isDirect;

	internal TransitionLeg(AutopilotPanel context, bool isDirect)
		: base(context)
	{
		_isDirect = isDirect;
	}

	/// <summary>
	/// Handler 1464 re-evaluates this on each read; nothing is cached.
	/// </summary>
	private int CurrentPhase => ((PhaseHandler)Module1.Invoke.Invoke(1464)).Invoke(this);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal override ObdeTro.NavModeEnum GetNavMode()
	{
		return ObdeTro.NavModeEnum.LNAV;
	}

	internal override void Advance(TimeSpan elapsed)
	{
		((AdvanceHandler)Module1.Invoke.Invoke(1465)).Invoke(this, elapsed);
	}

	internal override bool IsExpired(TimeSpan elapsed)
	{
		return ((ExpiredHandler)Module1.Invoke.Invoke(1466)).Invoke(this, elapsed);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal void Refresh()
	{
		UpdateCurrentLeg();
	}

	private void UpdateCurrentLeg()
	{
		((RefreshHandler)Module1.Invoke.Invoke(1467)).Invoke(this);
	}

	internal Leg CreateNextLeg(ObdeTro.LNAVLeg fromLeg, ObdeTro.LNAVLeg toLeg)
	{
		return ((CreateLegHandler)Module1.Invoke.Invoke(1468)).Invoke(this, fromLeg, toLeg);
	}

	private delegate int PhaseHandler(TransitionLeg leg);

	private delegate void AdvanceHandler(TransitionLeg leg, TimeSpan elapsed);

	private delegate bool ExpiredHandler(TransitionLeg leg, TimeSpan elapsed);

	private delegate void RefreshHandler(TransitionLeg leg);

	private delegate Leg CreateLegHandler(TransitionLeg leg, ObdeTro.LNAVLeg fromLeg, ObdeTro.LNAVLeg toLeg);
}
