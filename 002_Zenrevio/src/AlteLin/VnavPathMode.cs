/*
 * A path-following vertical leg that always reports VNAV_PATH, and its base Advance does nothing.
 * Its work runs through Update, which takes an explicit target index, and GetVnavAltitude, which
 * can return null. Both are delegated through Module1.Invoke.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace AlteLin;

internal class VnavPathMode : NavLeg
{
	private readonly AltitudeAcquireMode _altitudeAcquire;

	private double _initialAltitude;

	internal VnavPathMode(AutopilotPanel panel)
		: base(panel)
	{
		_altitudeAcquire = new AltitudeAcquireMode(panel);
		// The aircraft altitude is read once at construction, and later altitude changes do not
		// refresh it here.
		_initialAltitude = panel.Aircraft.Altitude;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal override NavModeEnum GetNavMode()
	{
		return NavModeEnum.VNAV_PATH;
	}

	internal double? GetVnavAltitude()
	{
		try
		{
			return ((VnavAltitudeHandler)Module1.Invoke(1488))(this);
		}
		catch
		{
			throw;
		}
	}

	internal void Update(TimeSpan elapsed, int targetIndex)
	{
		try
		{
			((VnavUpdateHandler)Module1.Invoke(1489))(this, elapsed, targetIndex);
		}
		catch
		{
			throw;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal override void Advance(TimeSpan elapsed)
	{
	}

	private delegate double? VnavAltitudeHandler(VnavPathMode mode);

	private delegate void VnavUpdateHandler(VnavPathMode mode, TimeSpan elapsed, int targetIndex);
}
