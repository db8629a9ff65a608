/*
 * Implements the TO/GA leg, a NavLeg that reports NavModeEnum.TOGA. At construction it captures
 * the start time, the aircraft heading and the MCP selected speed. Its per-tick update is a
 * delegate resolved through Module1.Invoke.Invoke. Readiness is read directly from the aircraft.
 */
using System;
using System.Runtime.CompilerServices;
using ObdeTro;

internal class ToGaMode : NavLeg
{
	private DateTime startTime;

	private AutoLeg autoLeg;

	private double initialHeading;

	private int selectedSpeed;

	private bool isStarted;

	internal ToGaMode(AutopilotPanel panel) : base(panel)
	{
		// DateTime.Now is local wall-clock time, so intervals measured from it can shift if the
		// system clock changes.
		startTime = DateTime.Now;
		// A one-time snapshot: later heading changes do not update initialHeading.
		initialHeading = panel.Aircraft.Heading;
		selectedSpeed = panel.McpSwitches.SelectedSpeed;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal override NavModeEnum GetNavMode()
	{
		return NavModeEnum.TOGA;
	}

	internal override void Advance(TimeSpan elapsed)
	{
		try
		{
			((UpdateCall)(object)Module1.Invoke.Invoke(1412)).Invoke(this, elapsed);
		}
		catch
		{
			throw;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal bool IsReady()
	{
		// Reads the live flag on every call, with no caching in this leg.
		return Context.Aircraft.ToGaReady;
	}

	private delegate void UpdateCall(ToGaMode target, TimeSpan elapsed);
}
