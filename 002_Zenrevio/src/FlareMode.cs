/*
 * Implements the flare leg, a NavLeg that reports NavModeEnum.FLARE. Its per-tick update and
 * expiry test are delegates resolved by number through Module1.Invoke.Invoke and called with this
 * instance and the elapsed time.
 */
using System;
using System.Runtime.CompilerServices;
using ObdeTro;

internal class FlareMode : NavLeg
{
	private double verticalSpeed;

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal FlareMode(AutopilotPanel panel) : base(panel)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal override NavModeEnum GetNavMode()
	{
		return NavModeEnum.FLARE;
	}

	internal override void Advance(TimeSpan elapsed)
	{
		try
		{
			((UpdateCall)(object)Module1.Invoke.Invoke(1410)).Invoke(this, elapsed);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// The expiry answer comes entirely from resolved entry 1411, which receives the elapsed time.
	/// </summary>
	internal override bool IsExpired(TimeSpan elapsed)
	{
		try
		{
			return ((CheckCaptureCall)(object)Module1.Invoke.Invoke(1411)).Invoke(this, elapsed);
		}
		catch
		{
			throw;
		}
	}

	private delegate void UpdateCall(FlareMode target, TimeSpan elapsed);

	private delegate bool CheckCaptureCall(FlareMode target, TimeSpan elapsed);
}
