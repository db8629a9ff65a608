/*
 * The abstract base for autopilot legs. It holds the AutopilotPanel given at construction, a
 * label, an optional next mode and a link to a following NavLeg. Subclasses must supply GetNavMode
 * and Advance. IsExpired defaults to true, so a leg that does not override it reports expired on
 * every query.
 */
using System;
using AlteLin;

internal abstract class NavLeg
{
	internal double Latitude
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		get
		{
			return Context.PitchAttitude;
		}
	}

	internal double Longitude
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		get
		{
			return Context.RollAttitude;
		}
	}

	internal ObdeTro.NavModeEnum? NextMode;

	internal NavLeg NextLeg;

	/// <summary>
	/// Handler 1473 computes this on every read, so no value is cached between calls.
	/// </summary>
	internal double TrueTrack => ((TrackHandler)Module1.Invoke.Invoke(1473)).Invoke(this);

	protected AutopilotPanel Context;

	internal string Label = "";

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal double GetDistance()
	{
		// Returns the panel's airspeed target as is; no distance is computed here.
		return Context.GetAirspeedTarget();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal virtual bool IsExpired(TimeSpan elapsed)
	{
		return true;
	}

	internal NavLeg(AutopilotPanel context)
	{
		Context = context;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal double GetFactor(TimeSpan elapsed)
	{
		// Ignores elapsed and always returns the constant 1.0, so subclasses share one factor.
		return 1.0;
	}

	internal abstract ObdeTro.NavModeEnum GetNavMode();

	internal abstract void Advance(TimeSpan elapsed);

	private delegate double TrackHandler(NavLeg leg);
}
