/*
 * Implements the altitude-hold leg, a NavLeg that reports NavModeEnum.ALTHOLD and owns its own
 * VerticalSpeedLeg. The constructors fix the target altitude once and record whether the leg holds
 * the panel's selected altitude. ShouldHold, Capture and both update paths call delegates resolved
 * by number through Module1.Invoke.Invoke, so they are evaluated anew on every call. CanRelease is
 * simply the negation of ShouldHold at the moment it is asked.
 */
using System;
using System.Runtime.CompilerServices;
using ObdeTro;

internal class AltitudeHoldMode : NavLeg
{
	private double targetAltitude;

	private bool holdCurrent;

	private double targetRate;

	private double verticalSpeed;

	private VerticalSpeedLeg verticalSpeedLeg;

	/// <summary>
	/// Readable by anyone but writable only inside this class, so after construction it changes
	/// only if code in this class assigns it.
	/// </summary>
	public double TargetAltitude
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return targetAltitude;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			targetAltitude = value;
		}
	}

	public bool HoldCurrent
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return holdCurrent;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			holdCurrent = value;
		}
	}

	/// <summary>
	/// Not cached: each read calls resolved entry 1400, so the constructor and CanRelease may see
	/// different answers at different times.
	/// </summary>
	private bool ShouldHold
	{
		get
		{
			try
			{
				return ((ShouldHoldCall)(object)Module1.Invoke.Invoke(1400)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
	}

	internal AltitudeHoldMode(AutopilotPanel panel, double altitude) : base(panel)
	{
		verticalSpeedLeg = new VerticalSpeedLeg(panel);
		// HoldCurrent must be set before the next line, because the ternary there reads it to pick
		// the source of the target altitude.
		HoldCurrent = ShouldHold;
		// Example: if ShouldHold is false and altitude is 5000, TargetAltitude becomes 5000; if it
		// is true, the argument is ignored and the MCP selected altitude is used.
		TargetAltitude = (HoldCurrent ? panel.McpSwitches.SelectedAltitude : altitude);
		targetRate = panel.VerticalSpeedTarget;
	}

	/// <summary>
	/// Unlike the other constructor, this one never asks ShouldHold and always holds the selected
	/// altitude.
	/// </summary>
	internal AltitudeHoldMode(AutopilotPanel panel) : base(panel)
	{
		verticalSpeedLeg = new VerticalSpeedLeg(panel);
		HoldCurrent = true;
		TargetAltitude = panel.McpSwitches.SelectedAltitude;
		targetRate = panel.VerticalSpeedTarget;
	}

	internal void Capture()
	{
		try
		{
			((CaptureCall)(object)Module1.Invoke.Invoke(1401)).Invoke(this);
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
			((UpdateCall)(object)Module1.Invoke.Invoke(1402)).Invoke(this, elapsed);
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
			((UpdateIndexedCall)(object)Module1.Invoke.Invoke(1403)).Invoke(this, elapsed, index);
		}
		catch
		{
			throw;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal override NavModeEnum GetNavMode()
	{
		return NavModeEnum.ALTHOLD;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal bool CanRelease()
	{
		// True exactly when the resolved ShouldHold check returns false.
		return !ShouldHold;
	}

	private delegate bool ShouldHoldCall(AltitudeHoldMode target);

	private delegate void CaptureCall(AltitudeHoldMode target);

	private delegate void UpdateCall(AltitudeHoldMode target, TimeSpan elapsed);

	private delegate void UpdateIndexedCall(AltitudeHoldMode target, TimeSpan elapsed, int index);
}
