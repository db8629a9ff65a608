/*
 * Implements a NavLeg that reports NavModeEnum.FAC and follows an ArcLeg built from the panel's
 * IANData when the leg is created. Its expiry test and per-tick update are delegates resolved by
 * number through Module1.Invoke.Invoke.
 */
using System;
using System.Runtime.CompilerServices;
using ObdeTro;

internal class FlightArcMode : NavLeg
{
	private ArcLeg arcLeg;

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal override NavModeEnum GetNavMode()
	{
		return NavModeEnum.FAC;
	}

	public FlightArcMode(AutopilotPanel panel) : base(panel)
	{
		IANData iANData = panel.IanData;
		// If the panel has no IANData, arcLeg stays null, and later code must handle that case.
		if (iANData != null)
		{
			// Anchor latitude, longitude and true course come from a single IANData snapshot taken
			// at construction; the last two arguments are fixed at null and false.
			arcLeg = new ArcLeg(panel, iANData.anchorLat, iANData.anchorLon, iANData.trueCourse, null, false);
		}
	}

	internal override bool IsExpired(TimeSpan elapsed)
	{
		try
		{
			return ((CheckCaptureCall)(object)Module1.Invoke.Invoke(1408)).Invoke(this, elapsed);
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
			((UpdateCall)(object)Module1.Invoke.Invoke(1409)).Invoke(this, elapsed);
		}
		catch
		{
			throw;
		}
	}

	private delegate bool CheckCaptureCall(FlightArcMode target, TimeSpan elapsed);

	private delegate void UpdateCall(FlightArcMode target, TimeSpan elapsed);
}
