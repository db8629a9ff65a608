/*
 * Holds navigation state for one DevicePhase on top of NavigationBase: mode, engagement flags,
 * limits, a value store and a change callback. Most members ask Module1.Invoke.Invoke for an
 * object by number, cast it to the matching private proxy delegate declared at the end of the
 * class, and call it with this instance as the first argument. Some accessors read or write a
 * field directly instead, so the getter and setter of one property can take different paths.
 */
using System;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace App.Sequences
{
	internal class NavigatorModel : NavigationBase
	{
		internal delegate void ChangedHandler();

		internal bool Engaged;

		private ObdeTro.NavModeEnum _navMode;

		internal bool Captured;

		private float[] _limitValues;

		internal bool Active;

		internal ChangedHandler OnChanged;

		private float _lastValue;

		private float _targetValue;

		/// <summary>
		/// Starts with two entries, both 95, and is separate from _limitValues, which the
		/// constructor takes from the phase settings.
		/// </summary>
		internal float[] Limits = new float[2] { 95f, 95f };

		private bool _initialized;

		private DateTime _lastUpdate = DateTime.MinValue;

		private IIndexedFloatStore _store;

		public IIndexedFloatStore Store
		{
			get
			{
				try
				{
					// The getter's result comes from the dispatched delegate, not from reading
					// _store, which is the field the setter writes.
					return ((GetStoreProxy)Module1.Invoke.Invoke(262))(this);
				}
				catch
				{
					// The bare rethrow keeps the original exception and stack trace, so a failure
					// in the dispatched delegate reaches the caller unchanged; every dispatching
					// member below follows the same pattern.
					throw;
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_store = value;
			}
		}

		internal ObdeTro.NavModeEnum NavMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _navMode;
			}
			set
			{
				try
				{
					((SetNavModeProxy)Module1.Invoke.Invoke(263))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		internal byte Status
		{
			get
			{
				try
				{
					return ((GetStatusProxy)Module1.Invoke.Invoke(264))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		internal bool IsEngaged()
		{
			try
			{
				return ((IsEngagedProxy)Module1.Invoke.Invoke(265))(this);
			}
			catch
			{
				throw;
			}
		}

		internal bool CanEngage()
		{
			try
			{
				return ((CanEngageProxy)Module1.Invoke.Invoke(266))(this);
			}
			catch
			{
				throw;
			}
		}

		internal NavigatorModel(DevicePhase phase)
			: base(phase)
		{
			Label = "";
			// _limitValues is filled before Initialize runs, so it is already set when the
			// dispatched initialization executes.
			_limitValues = phase.Settings.Limits();
			Initialize();
		}

		internal void Reset()
		{
			try
			{
				((ResetProxy)Module1.Invoke.Invoke(267))(this);
			}
			catch
			{
				throw;
			}
		}

		private void Initialize()
		{
			try
			{
				((InitializeProxy)Module1.Invoke.Invoke(268))(this);
			}
			catch
			{
				throw;
			}
		}

		public double Compute(double value)
		{
			try
			{
				return ((ComputeProxy)Module1.Invoke.Invoke(269))(this, value);
			}
			catch
			{
				throw;
			}
		}

		internal override void Update(TimeSpan elapsed)
		{
			try
			{
				((UpdateProxy)Module1.Invoke.Invoke(270))(this, elapsed);
			}
			catch
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override ObdeTro.NavModeEnum GetNavMode()
		{
			// Overrides the base hook by returning NavMode, whose getter reads _navMode directly
			// without dispatch.
			return NavMode;
		}

		private delegate IIndexedFloatStore GetStoreProxy(NavigatorModel instance);

		private delegate void SetNavModeProxy(NavigatorModel instance, ObdeTro.NavModeEnum value);

		private delegate byte GetStatusProxy(NavigatorModel instance);

		private delegate bool IsEngagedProxy(NavigatorModel instance);

		private delegate bool CanEngageProxy(NavigatorModel instance);

		private delegate void ResetProxy(NavigatorModel instance);

		private delegate void InitializeProxy(NavigatorModel instance);

		private delegate double ComputeProxy(NavigatorModel instance, double value);

		private delegate void UpdateProxy(NavigatorModel instance, TimeSpan elapsed);
	}
}
