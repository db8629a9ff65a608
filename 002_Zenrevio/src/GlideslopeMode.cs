/*
 * Implements the glideslope leg, a NavLeg that reports NavModeEnum.GLIDESLOPE. Like GlidepathMode,
 * it seeds its target rate from the aircraft's vertical speed, and it keeps a capture timestamp.
 * Capture state, deviation, update and expiry are delegates resolved by number through
 * Module1.Invoke.Invoke.
 */
using System;
using System.Runtime.CompilerServices;
using ObdeTro;

internal class GlideslopeMode : NavLeg
{
	private double targetRate;

	/// <summary>
	/// DateTime.MinValue is the starting value until something in this class assigns a real time.
	/// </summary>
	private DateTime captureTime = DateTime.MinValue;

	internal GlideslopeMode(AutopilotPanel panel) : base(panel)
	{
		targetRate = panel.Aircraft.VerticalSpeed;
	}

	/// <summary>
	/// Recomputed on every read by resolved entry 1404; the value is not stored.
	/// </summary>
	public bool IsCaptured
	{
		get
		{
			try
			{
				return ((IsCapturedCall)(object)Module1.Invoke.Invoke(1404)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
	}

	/// <summary>
	/// Takes no data argument, unlike GlidepathMode's version, so any input comes from the instance
	/// itself.
	/// </summary>
	internal double GetDeviation()
	{
		try
		{
			return ((GetDeviationCall)(object)Module1.Invoke.Invoke(1405)).Invoke(this);
		}
		catch
		{
			throw;
		}
	}

	internal override void Advance(TimeSpan elapsed)
	{
		try
		{
			((UpdateCall)(object)Module1.Invoke.Invoke(1406)).Invoke(this, elapsed);
		}
		catch
		{
			throw;
		}
	}

	internal override bool IsExpired(TimeSpan elapsed)
	{
		try
		{
			return ((CheckCaptureCall)(object)Module1.Invoke.Invoke(1407)).Invoke(this, elapsed);
		}
		catch
		{
			throw;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal override NavModeEnum GetNavMode()
	{
		return NavModeEnum.GLIDESLOPE;
	}

	private delegate bool IsCapturedCall(GlideslopeMode target);

	private delegate double GetDeviationCall(GlideslopeMode target);

	private delegate void UpdateCall(GlideslopeMode target, TimeSpan elapsed);

	private delegate bool CheckCaptureCall(GlideslopeMode target, TimeSpan elapsed);
}
