/*
 * Implements the heading leg, a NavLeg that reports NavModeEnum.HEADING and exposes TargetHeading
 * as a writable field. Besides the standard Advance, it has three Update overloads that add, in
 * turn, a heading and index, a label passed by reference, and a rate. Each overload resolves its
 * own numbered delegate through Module1.Invoke.Invoke.
 */
using System;
using System.Runtime.CompilerServices;
using ObdeTro;

internal class HeadingMode : NavLeg
{
	private string label;

	/// <summary>
	/// A public field, so any holder of the leg can change it between ticks without going through a
	/// method.
	/// </summary>
	internal double TargetHeading;

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal HeadingMode(AutopilotPanel panel) : base(panel)
	{
	}

	internal override void Advance(TimeSpan elapsed)
	{
		try
		{
			((UpdateCall)(object)Module1.Invoke.Invoke(1418)).Invoke(this, elapsed);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Entry 1419 receives the heading and index but no label.
	/// </summary>
	internal void Update(TimeSpan elapsed, double heading, int index)
	{
		try
		{
			((UpdateWithHeadingCall)(object)Module1.Invoke.Invoke(1419)).Invoke(this, elapsed, heading, index);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// The string is passed by ref down to the resolved delegate, so after the call the caller's
	/// variable may refer to a different string.
	/// </summary>
	internal void Update(TimeSpan elapsed, double heading, int index, ref string text)
	{
		try
		{
			((UpdateWithLabelCall)(object)Module1.Invoke.Invoke(1420)).Invoke(this, elapsed, heading, index, ref text);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Same as the label overload, but it resolves entry 1421 and also forwards rate.
	/// </summary>
	internal void Update(TimeSpan elapsed, double heading, int index, ref string text, double rate)
	{
		try
		{
			((UpdateWithLabelAndRateCall)(object)Module1.Invoke.Invoke(1421)).Invoke(this, elapsed, heading, index, ref text, rate);
		}
		catch
		{
			throw;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal override NavModeEnum GetNavMode()
	{
		return NavModeEnum.HEADING;
	}

	/// <summary>
	/// The expiry answer comes from resolved entry 1422.
	/// </summary>
	internal override bool IsExpired(TimeSpan elapsed)
	{
		try
		{
			return ((CheckCaptureCall)(object)Module1.Invoke.Invoke(1422)).Invoke(this, elapsed);
		}
		catch
		{
			throw;
		}
	}

	private delegate void UpdateCall(HeadingMode target, TimeSpan elapsed);

	private delegate void UpdateWithHeadingCall(HeadingMode target, TimeSpan elapsed, double heading, int index);

	private delegate void UpdateWithLabelCall(HeadingMode target, TimeSpan elapsed, double heading, int index, ref string text);

	private delegate void UpdateWithLabelAndRateCall(HeadingMode target, TimeSpan elapsed, double heading, int index, ref string text, double rate);

	private delegate bool CheckCaptureCall(HeadingMode target, TimeSpan elapsed);
}
