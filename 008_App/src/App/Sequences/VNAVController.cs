/*
 * Vertical-navigation guidance is split into two NavigationBase subclasses that share one
 * FlightSystems instance. VerticalNavigator creates its own ClimbDescentHelper and
 * VnavPathNavigator and keeps altitude, arming, capture, level-off and timing state. Most of its
 * checks and updates fetch a delegate from Module1.Invoke by integer key and call it with this
 * instance, and with the TimeSpan where one is given. VnavPathNavigator reports VNAV_PATH and
 * reads a performance reference value when it is built.
 */
using System;
using System.Runtime.CompilerServices;
using SolriRia;
using ObdeTro;

namespace App.Sequences
{
	internal class VerticalNavigator : NavigationBase
	{
		private const bool DebugEnabled = false;

		private NavigationBase _activeMode;

		private readonly ClimbDescentHelper _climbDescent;

		private readonly VnavPathNavigator _pathNavigator;

		/// <summary>
		/// Nullable, so an unset altitude stays apart from an altitude of zero; _selectedAltitude
		/// works the same way.
		/// </summary>
		private int? _targetAltitude;

		internal bool IsArmed;

		private int? _selectedAltitude;

		private bool _pathCaptured;

		private bool _levelOff;

		/// <summary>
		/// The delegate is looked up and called again on every read, so the result is never cached
		/// between reads.
		/// </summary>
		private bool ShouldClimb => ((ClimbCheck)Module1.Invoke.Invoke(153)).Invoke(this);

		/// <summary>
		/// Starts at DateTime.MinValue, while _lastUpdate starts at the local time of construction.
		/// </summary>
		private DateTime _lastModeChange = DateTime.MinValue;

		private DateTime _lastUpdate = DateTime.Now;

		/// <summary>
		/// The helper, the path navigator and the base all receive the same j.
		/// </summary>
		internal VerticalNavigator(FlightSystems j)
			: base(j)
		{
			_climbDescent = new ClimbDescentHelper(j);
			_pathNavigator = new VnavPathNavigator(j);
		}

		internal bool IsVerticalTrackActive()
		{
			return ((DescendCheck)Module1.Invoke.Invoke(154)).Invoke(this);
		}

		internal bool IsAltitudeHoldEngaged()
		{
			return ((AltitudeHoldCheck)Module1.Invoke.Invoke(155)).Invoke(this);
		}

		/// <summary>
		/// Reads the shared Module1.Aircraft profile flag rather than any field of this instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsClimbing()
		{
			return Module1.Aircraft.VerticalProfile.climbing;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsDescending()
		{
			return Module1.Aircraft.VerticalProfile.descending;
		}

		private bool IsSpeedCaptured()
		{
			return ((SpeedCaptureCheck)Module1.Invoke.Invoke(156)).Invoke(this);
		}

		private int GetSpeedMode()
		{
			return ((SpeedModeGetter)Module1.Invoke.Invoke(157)).Invoke(this);
		}

		private void UpdateVertical()
		{
			((VerticalUpdateAction)Module1.Invoke.Invoke(158)).Invoke(this);
		}

		/// <summary>
		/// Passes j through unchanged and returns whatever bool the looked-up delegate returns.
		/// </summary>
		internal override bool UpdateAltitude(TimeSpan j)
		{
			return ((AltitudeUpdater)Module1.Invoke.Invoke(159)).Invoke(this, j);
		}

		internal override NavModeEnum GetNavMode()
		{
			return ((NavModeGetter)Module1.Invoke.Invoke(160)).Invoke(this);
		}

		internal override void UpdateGuidance(TimeSpan j)
		{
			((GuidanceUpdateAction)Module1.Invoke.Invoke(161)).Invoke(this, j);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Log(string j)
		{
		}

		private delegate bool ClimbCheck(VerticalNavigator p0);

		private delegate bool DescendCheck(VerticalNavigator p0);

		private delegate bool AltitudeHoldCheck(VerticalNavigator p0);

		private delegate bool SpeedCaptureCheck(VerticalNavigator p0);

		private delegate int SpeedModeGetter(VerticalNavigator p0);

		private delegate void VerticalUpdateAction(VerticalNavigator p0);

		private delegate bool AltitudeUpdater(VerticalNavigator p0, TimeSpan p1);

		private delegate NavModeEnum NavModeGetter(VerticalNavigator p0);

		private delegate void GuidanceUpdateAction(VerticalNavigator p0, TimeSpan p1);
	}
	internal class VnavPathNavigator : NavigationBase
	{
		private readonly ClimbDescentHelper _climbDescent;

		private double _referenceValue;

		internal VnavPathNavigator(FlightSystems c)
			: base(c)
		{
			_climbDescent = new ClimbDescentHelper(c);
			// The value is read from c.Performance only here, when the navigator is constructed.
			_referenceValue = c.Performance.GetReferenceValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override NavModeEnum GetNavMode()
		{
			return NavModeEnum.VNAV_PATH;
		}

		internal double? GetPathDistance()
		{
			return ((PathDistanceGetter)Module1.Invoke.Invoke(162)).Invoke(this);
		}

		/// <summary>
		/// This overload takes an extra int d and forwards it with c to the looked-up delegate.
		/// </summary>
		internal void UpdateGuidance(TimeSpan c, int d)
		{
			((PathTimingUpdater)Module1.Invoke.Invoke(163)).Invoke(this, c, d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void UpdateGuidance(TimeSpan c)
		{
		}

		private delegate double? PathDistanceGetter(VnavPathNavigator p0);

		private delegate void PathTimingUpdater(VnavPathNavigator p0, TimeSpan p1, int p2);
	}
}
