/*
 * An approach leg that keeps a course, lateral and vertical deviations, a target heading, an arc
 * leg and capture times, and owns a HeadingMode on the same panel. Every other member passes this
 * instance to a delegate fetched from Module1.Invoke.
 */
using System;
using System.Numerics;
using ObdeTro;

namespace AlteLin;

internal class ApproachMode : NavLeg
{
	private double _approachCourse;

	private double _lateralDeviation;

	private double _verticalDeviation;

	private double _targetHeading;

	private readonly HeadingMode _headingMode;

	private ArcLeg _arcLeg;

	private double _captureDistance;

	private DateTime _captureTime = DateTime.MinValue;

	private DateTime _lastUpdateTime = DateTime.MinValue;

	internal ApproachMode(AutopilotPanel panel)
		: base(panel)
	{
		if (FeatureFlags.UseLegacyVorloc)
		{
			Label = "VORLOC\n";
		}
		_headingMode = new HeadingMode(panel);
		// The index is read as one-based: 3 reads course 2, while 0 or below leaves
		// _approachCourse at 0.0.
		int index = panel.ApproachIndex;
		if (index > 0)
		{
			index--;
			_approachCourse = panel.Aircraft.GetCourse(index);
		}
	}

	internal override NavModeEnum GetNavMode()
	{
		try
		{
			// The result of Module1.Invoke is cast to the delegate type, so a mismatch throws
			// InvalidCastException, and the bare catch rethrows unchanged.
			return ((ApproachNavModeHandler)Module1.Invoke(1490))(this);
		}
		catch
		{
			throw;
		}
	}

	private bool IsCaptured()
	{
		try
		{
			return ((ApproachBoolHandler)Module1.Invoke(1491))(this);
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
			((ApproachUpdateHandler)Module1.Invoke(1492))(this, elapsed);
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
			return ((ApproachWithinHandler)Module1.Invoke(1493))(this, elapsed);
		}
		catch
		{
			throw;
		}
	}

	private delegate NavModeEnum ApproachNavModeHandler(ApproachMode mode);

	private delegate bool ApproachBoolHandler(ApproachMode mode);

	private delegate void ApproachUpdateHandler(ApproachMode mode, TimeSpan elapsed);

	private delegate bool ApproachWithinHandler(ApproachMode mode, TimeSpan elapsed);
}
