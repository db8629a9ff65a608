/*
 * A vertical navigation leg that builds its own altitude-acquire and path sub-modes on the same
 * panel and tracks an active sub-mode, current and previous target indices, climb and descent
 * requests, an armed flag and timestamps. Climbing and descending states are read directly from
 * Context.VnavOp. The climb, descend, availability, target-index, reset, expiry, mode and per-tick
 * logic are each delegated through Module1.Invoke. Log has an empty body, and EnableLogging is
 * false.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace AlteLin;

internal class VnavMode : NavLeg
{
	private const bool EnableLogging = false;

	private NavLeg _activeSubMode;

	private readonly AltitudeAcquireMode _altitudeAcquire;

	private readonly VnavPathMode _vnavPath;

	private DateTime _modeChangeTime = DateTime.MinValue;

	/// <summary>
	/// Nullable, so having no target index can be told apart from index 0.
	/// </summary>
	private int? _targetIndex;

	internal bool IsArmed;

	private int? _previousTargetIndex;

	private bool _climbRequested;

	private bool _descentRequested;

	/// <summary>
	/// Set from DateTime.Now when the instance is created, which gives local time rather than UTC.
	/// </summary>
	private DateTime _createdTime = DateTime.Now;

	private bool ShouldClimb
	{
		get
		{
			try
			{
				return ((ClimbHandler)Module1.Invoke(1479))(this);
			}
			catch
			{
				throw;
			}
		}
	}

	internal VnavMode(AutopilotPanel panel)
		: base(panel)
	{
		// VnavPathMode creates an AltitudeAcquireMode of its own, so this one is a separate
		// instance.
		_altitudeAcquire = new AltitudeAcquireMode(panel);
		_vnavPath = new VnavPathMode(panel);
	}

	internal bool CanClimb()
	{
		try
		{
			return ((CanClimbHandler)Module1.Invoke(1480))(this);
		}
		catch
		{
			throw;
		}
	}

	internal bool CanDescend()
	{
		try
		{
			return ((CanDescendHandler)Module1.Invoke(1481))(this);
		}
		catch
		{
			throw;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool IsVnavClimbing()
	{
		// Reads the shared Context's VnavOp flags, not this instance's request fields.
		return Context.VnavOp.climbing;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool IsVnavDescending()
	{
		return Context.VnavOp.descending;
	}

	private bool IsVnavAvailable()
	{
		try
		{
			return ((VnavAvailableHandler)Module1.Invoke(1482))(this);
		}
		catch
		{
			throw;
		}
	}

	private int GetTargetIndex()
	{
		try
		{
			return ((TargetIndexHandler)Module1.Invoke(1483))(this);
		}
		catch
		{
			throw;
		}
	}

	private void Reset()
	{
		try
		{
			((ResetHandler)Module1.Invoke(1484))(this);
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
			return ((WithinWindowHandler)Module1.Invoke(1485))(this, elapsed);
		}
		catch
		{
			throw;
		}
	}

	internal override NavModeEnum GetNavMode()
	{
		try
		{
			return ((NavModeHandler)Module1.Invoke(1486))(this);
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
			((UpdateHandler)Module1.Invoke(1487))(this, elapsed);
		}
		catch
		{
			throw;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Log(string message)
	{
	}

	private delegate bool ClimbHandler(VnavMode mode);

	private delegate bool CanClimbHandler(VnavMode mode);

	private delegate bool CanDescendHandler(VnavMode mode);

	private delegate bool VnavAvailableHandler(VnavMode mode);

	private delegate int TargetIndexHandler(VnavMode mode);

	private delegate void ResetHandler(VnavMode mode);

	private delegate bool WithinWindowHandler(VnavMode mode, TimeSpan elapsed);

	private delegate NavModeEnum NavModeHandler(VnavMode mode);

	private delegate void UpdateHandler(VnavMode mode, TimeSpan elapsed);
}
