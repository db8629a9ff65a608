/*
 * Keeps an integer value with Lower, Upper and Increment fields and a ValueChanged event, and
 * pushes doubles to a DevicePhase. The constructor wraps the phase in a SystemsRelay and
 * subscribes the relay to ValueChanged, so a change raised through the event reaches the relay's
 * own dispatched handler. Setting Value, the event accessors, Update and Notify all run through
 * delegates that Module1.Invoke.Invoke fetches by number.
 */
using System;
using System.Runtime.CompilerServices;

namespace App.Sequences
{
	internal class ValueTracker
	{
		internal delegate void ValueChangedHandler(int value);

		internal int Lower;

		internal int Upper;

		internal int Increment;

		private DevicePhase _systems;

		private double _lastReading;

		private DateTime _lastChange;

		private int _value;

		private DateTime _lastReport = DateTime.MinValue;

		/// <summary>
		/// Both previous readings start as NaN, which compares unequal to every double, itself
		/// included.
		/// </summary>
		private double _previousFirst = double.NaN;

		private double _previousSecond = double.NaN;

		private ValueChangedHandler _valueChanged;

		internal int Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _value;
			}
			set
			{
				try
				{
					((SetValueProxy)Module1.Invoke.Invoke(279))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		internal event ValueChangedHandler ValueChanged
		{
			add
			{
				try
				{
					((AddHandlerProxy)Module1.Invoke.Invoke(280))(this, value);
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
					((RemoveHandlerProxy)Module1.Invoke.Invoke(281))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		internal ValueTracker(DevicePhase systems)
		{
			SystemsRelay relay = new SystemsRelay();
			relay.Systems = systems;
			// Reads the phase back from the relay, so the tracker and the relay hold the same
			// DevicePhase reference.
			_systems = relay.Systems;
			// This subscription runs through the custom add accessor, which dispatches instead of
			// touching _valueChanged in place.
			ValueChanged += relay.OnValueChanged;
		}

		internal void Update()
		{
			try
			{
				((UpdateProxy)Module1.Invoke.Invoke(282))(this);
			}
			catch
			{
				throw;
			}
		}

		private void Notify()
		{
			try
			{
				((NotifyProxy)Module1.Invoke.Invoke(283))(this);
			}
			catch
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ApplyPrimary(double value)
		{
			// Forwards straight to the phase with no dispatch, check or conversion, and
			// ApplySecondary does the same.
			_systems.SetPrimary(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ApplySecondary(double value)
		{
			_systems.SetSecondary(value);
		}

		private sealed class SystemsRelay
		{
			public DevicePhase Systems;

			internal void OnValueChanged(int value)
			{
				try
				{
					((OnValueChangedProxy)Module1.Invoke.Invoke(284))(this, value);
				}
				catch
				{
					throw;
				}
			}

			private delegate void OnValueChangedProxy(SystemsRelay instance, int value);
		}

		private delegate void SetValueProxy(ValueTracker instance, int value);

		private delegate void AddHandlerProxy(ValueTracker instance, ValueChangedHandler handler);

		private delegate void RemoveHandlerProxy(ValueTracker instance, ValueChangedHandler handler);

		private delegate void UpdateProxy(ValueTracker instance);

		private delegate void NotifyProxy(ValueTracker instance);
	}
}
