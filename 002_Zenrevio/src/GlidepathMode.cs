/*
 * Implements the glidepath leg, a NavLeg that reports NavModeEnum.GLIDEPATH. It starts its target
 * rate from the aircraft's current vertical speed. Target angle, deviation, update and expiry
 * calls each resolve a delegate by number through Module1.Invoke.Invoke. The angle and deviation
 * queries take the IANData to evaluate as an argument instead of reading it from the panel.
 */
using System;
using System.Runtime.CompilerServices;
using ObdeTro;

internal class GlidepathMode : NavLeg
{
	private double targetRate;

	internal GlidepathMode(AutopilotPanel panel) : base(panel)
	{
		// Seeded from the live vertical speed, so the leg starts from what the aircraft is doing
		// at engagement rather than from zero.
		targetRate = panel.Aircraft.VerticalSpeed;
	}

	internal double GetTargetAngle(IANData data)
	{
		try
		{
			return ((GetTargetAngleCall)(object)Module1.Invoke.Invoke(1413)).Invoke(this, data);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Public deviation query resolved as entry 1414; the private ComputeDeviation below resolves a
	/// different entry (1416) with the same signature.
	/// </summary>
	internal double GetDeviation(IANData data)
	{
		try
		{
			return ((GetDeviationCall)(object)Module1.Invoke.Invoke(1414)).Invoke(this, data);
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
			((UpdateCall)(object)Module1.Invoke.Invoke(1415)).Invoke(this, elapsed);
		}
		catch
		{
			throw;
		}
	}

	private double ComputeDeviation(IANData data)
	{
		try
		{
			return ((ComputeDeviationCall)(object)Module1.Invoke.Invoke(1416)).Invoke(this, data);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// The expiry answer comes from resolved entry 1417, which receives the elapsed time.
	/// </summary>
	internal override bool IsExpired(TimeSpan elapsed)
	{
		try
		{
			return ((CheckCaptureCall)(object)Module1.Invoke.Invoke(1417)).Invoke(this, elapsed);
		}
		catch
		{
			throw;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal override NavModeEnum GetNavMode()
	{
		return NavModeEnum.GLIDEPATH;
	}

	private delegate double GetTargetAngleCall(GlidepathMode target, IANData data);

	private delegate double GetDeviationCall(GlidepathMode target, IANData data);

	private delegate void UpdateCall(GlidepathMode target, TimeSpan elapsed);

	private delegate double ComputeDeviationCall(GlidepathMode target, IANData data);

	private delegate bool CheckCaptureCall(GlidepathMode target, TimeSpan elapsed);
}
