/*
 * Holds step counters, a target speed, a speed index and timestamps for a panel, and exposes a
 * SpeedChanged event whose add, remove and raise paths, like the index setter, go through
 * delegates fetched from Module1.Invoke. The constructor wires a nested host that carries the
 * panel and subscribes its handler to that event. The two setter methods forward straight to panel
 * calls.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;

namespace AlteLin;

internal class TargetSpeedSource
{
	internal int CurrentStep;

	internal int TargetStep;

	internal int LastStep;

	private AutopilotPanel _panel;

	private double _targetSpeed;

	private DateTime _lastChangeTime;

	private int _speedIndex;

	private DateTime _lastRaiseTime = DateTime.MinValue;

	/// <summary>
	/// NaN stands for no speed recorded yet, and NaN compares unequal to every value, itself
	/// included.
	/// </summary>
	private double _lastSpeed = double.NaN;

	private SpeedChangedEventHandler _speedChanged;

	/// <summary>
	/// Reads return the field directly, but writes never touch it here and go only through the
	/// delegate.
	/// </summary>
	internal int SpeedIndex
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _speedIndex;
		}
		set
		{
			try
			{
				((SetSpeedHandler)Module1.Invoke(1497))(this, value);
			}
			catch
			{
				throw;
			}
		}
	}

	internal event SpeedChangedEventHandler SpeedChanged
	{
		add
		{
			try
			{
				((AddSpeedListenerHandler)Module1.Invoke(1498))(this, value);
			}
			catch
			{
				throw;
			}
		}
		remove
		{
			try
			{
				((RemoveSpeedListenerHandler)Module1.Invoke(1499))(this, value);
			}
			catch
			{
				throw;
			}
		}
	}

	internal TargetSpeedSource(AutopilotPanel panel)
	{
		// The panel is set on the host and _panel is read back from it, so both refer to the same
		// panel. Subscribing through the event's add accessor leaves it to that delegate how the
		// handler is kept.
		SpeedChangeHandlerHost handlerHost = new SpeedChangeHandlerHost();
		handlerHost.Panel = panel;
		_panel = handlerHost.Panel;
		SpeedChanged += handlerHost.OnSpeedChanged;
	}

	internal void RaiseSpeedChanged()
	{
		try
		{
			((RaiseSpeedHandler)Module1.Invoke(1500))(this);
		}
		catch
		{
			throw;
		}
	}

	private void ResetSpeed()
	{
		try
		{
			((ResetSpeedHandler)Module1.Invoke(1501))(this);
		}
		catch
		{
			throw;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal void SetTargetSpeed(double speed)
	{
		_panel.SetBaroCorrection(speed);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal void SetMinimumSpeed(double speed)
	{
		_panel.SetSpeedTarget(speed);
	}

	private sealed class SpeedChangeHandlerHost
	{
		public AutopilotPanel Panel;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SpeedChangeHandlerHost()
		{
		}

		internal void OnSpeedChanged(int value)
		{
			try
			{
				((SpeedChangedHandler)Module1.Invoke(1502))(this, value);
			}
			catch
			{
				throw;
			}
		}

		private delegate void SpeedChangedHandler(SpeedChangeHandlerHost host, int value);
	}

	internal delegate void SpeedChangedEventHandler(int value);

	private delegate void SetSpeedHandler(TargetSpeedSource source, int value);

	private delegate void AddSpeedListenerHandler(TargetSpeedSource source, SpeedChangedEventHandler handler);

	private delegate void RemoveSpeedListenerHandler(TargetSpeedSource source, SpeedChangedEventHandler handler);

	private delegate void RaiseSpeedHandler(TargetSpeedSource source);

	private delegate void ResetSpeedHandler(TargetSpeedSource source);
}
