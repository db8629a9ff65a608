/*
 * Implements the altitude-acquire leg, a NavLeg that always reports NavModeEnum.ALTACQ. Its
 * capture checks and per-tick updates are not written inline. Each looks up a delegate by a fixed
 * number through Module1.Invoke.Invoke, casts it to the matching private delegate type, and calls
 * it with this instance and its arguments. The surrounding catch rethrows unchanged, so any
 * failure reaches the caller as-is.
 */
using System;
using System.Runtime.CompilerServices;
using ObdeTro;
using AlteLin;

internal class AltitudeAcquireMode : NavLeg
{
	private double targetRate;

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal AltitudeAcquireMode(AutopilotPanel panel) : base(panel)
	{
	}

	public bool CheckCapture()
	{
		try
		{
			return ((CheckCaptureCall)(object)Module1.Invoke.Invoke(1396)).Invoke(this);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Same pattern as the parameterless check, but it resolves entry 1397 and also forwards index.
	/// </summary>
	public bool CheckCapture(int index)
	{
		try
		{
			return ((CheckCaptureIndexedCall)(object)Module1.Invoke.Invoke(1397)).Invoke(this, index);
		}
		catch
		{
			throw;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal override NavModeEnum GetNavMode()
	{
		return NavModeEnum.ALTACQ;
	}

	/// <summary>
	/// Per-tick override that NavLeg callers use; the indexed Update below resolves a separate
	/// entry (1399) and is not called from here.
	/// </summary>
	internal override void Advance(TimeSpan elapsed)
	{
		try
		{
			((UpdateCall)(object)Module1.Invoke.Invoke(1398)).Invoke(this, elapsed);
		}
		catch
		{
			throw;
		}
	}

	internal void Update(TimeSpan elapsed, int index)
	{
		try
		{
			((UpdateIndexedCall)(object)Module1.Invoke.Invoke(1399)).Invoke(this, elapsed, index);
		}
		catch
		{
			throw;
		}
	}

	private delegate bool CheckCaptureCall(AltitudeAcquireMode target);

	private delegate bool CheckCaptureIndexedCall(AltitudeAcquireMode target, int index);

	private delegate void UpdateCall(AltitudeAcquireMode target, TimeSpan elapsed);

	private delegate void UpdateIndexedCall(AltitudeAcquireMode target, TimeSpan elapsed, int index);
}
