/*
 * A leg that always reports VORLOC and owns a HeadingMode on the same panel. It keeps a
 * last-update time that starts at DateTime.MinValue. Its per-tick Advance and its expiry check are
 * delegated through Module1.Invoke.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace AlteLin;

internal class VorLocMode : NavLeg
{
	private readonly HeadingMode _headingMode;

	private DateTime _lastUpdateTime = DateTime.MinValue;

	internal VorLocMode(AutopilotPanel panel)
		: base(panel)
	{
		_headingMode = new HeadingMode(panel);
	}

	internal override void Advance(TimeSpan elapsed)
	{
		try
		{
			((VorLocUpdateHandler)Module1.Invoke(1494))(this, elapsed);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// The expiry answer comes entirely from the delegate, and this class adds no check of its own.
	/// </summary>
	internal override bool IsExpired(TimeSpan elapsed)
	{
		try
		{
			return ((VorLocWithinHandler)Module1.Invoke(1495))(this, elapsed);
		}
		catch
		{
			throw;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal override NavModeEnum GetNavMode()
	{
		return NavModeEnum.VORLOC;
	}

	private delegate void VorLocUpdateHandler(VorLocMode mode, TimeSpan elapsed);

	private delegate bool VorLocWithinHandler(VorLocMode mode, TimeSpan elapsed);
}
