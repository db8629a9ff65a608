/*
 * Tracks two values over time for a plan that can be enabled and labelled, each value with its own
 * sample buffer, smoothing filter and target. Reading FirstValue or SecondValue returns that
 * value's buffer average directly. Setting them, reading Enabled, and the Advance, Blend and Hold
 * overloads all go through a delegate that Module1.Invoke.Invoke fetches by number and that is
 * called with this instance.
 */
using System;
using System.Runtime.CompilerServices;

namespace App.Sequences
{
	internal class TimedPlan
	{
		private const double DefaultGain = 1.0;

		private const double DefaultRate = 1.0;

		private bool _enabled;

		private string _label;

		/// <summary>
		/// The first and second values each own a buffer, a filter and a target field, and no field
		/// is shared between them.
		/// </summary>
		private SampleBuffer _firstSamples = new SampleBuffer(5);

		private double _firstTarget;

		private SampleBuffer _secondSamples = new SampleBuffer(5);

		private double _secondTarget;

		private SmoothingFilter _firstFilter = new SmoothingFilter();

		private SmoothingFilter _secondFilter = new SmoothingFilter();

		public bool Enabled
		{
			get
			{
				try
				{
					// Reading Enabled dispatches, while writing it assigns _enabled directly, so
					// the two sides of the property follow different paths.
					return ((GetEnabledProxy)Module1.Invoke.Invoke(271))(this);
				}
				catch
				{
					throw;
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_enabled = value;
			}
		}

		public double FirstValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// This getter does not dispatch, so a read reflects whatever samples the buffer
				// holds at that moment.
				return _firstSamples.Average;
			}
			set
			{
				try
				{
					((SetFirstValueProxy)Module1.Invoke.Invoke(272))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		public double SecondValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _secondSamples.Average;
			}
			set
			{
				try
				{
					((SetSecondValueProxy)Module1.Invoke.Invoke(273))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		public string Label
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _label;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_label = value;
			}
		}

		public void Advance(TimeSpan elapsed)
		{
			try
			{
				((AdvanceProxy)Module1.Invoke.Invoke(274))(this, elapsed);
			}
			catch
			{
				// Rethrows without wrapping, so an exception from the dispatched delegate reaches
				// the caller with its original stack trace.
				throw;
			}
		}

		/// <summary>
		/// This overload passes an extra value along with elapsed and uses its own proxy number;
		/// Hold pairs its two overloads the same way.
		/// </summary>
		public void Advance(TimeSpan elapsed, double value)
		{
			try
			{
				((AdvanceWithValueProxy)Module1.Invoke.Invoke(275))(this, elapsed, value);
			}
			catch
			{
				throw;
			}
		}

		public void Blend(TimeSpan elapsed, double value)
		{
			try
			{
				((BlendProxy)Module1.Invoke.Invoke(276))(this, elapsed, value);
			}
			catch
			{
				throw;
			}
		}

		public void Hold(TimeSpan elapsed)
		{
			try
			{
				((HoldProxy)Module1.Invoke.Invoke(277))(this, elapsed);
			}
			catch
			{
				throw;
			}
		}

		public void Hold(TimeSpan elapsed, double value)
		{
			try
			{
				((HoldWithValueProxy)Module1.Invoke.Invoke(278))(this, elapsed, value);
			}
			catch
			{
				throw;
			}
		}

		private delegate bool GetEnabledProxy(TimedPlan instance);

		private delegate void SetFirstValueProxy(TimedPlan instance, double value);

		private delegate void SetSecondValueProxy(TimedPlan instance, double value);

		private delegate void AdvanceProxy(TimedPlan instance, TimeSpan elapsed);

		private delegate void AdvanceWithValueProxy(TimedPlan instance, TimeSpan elapsed, double value);

		private delegate void BlendProxy(TimedPlan instance, TimeSpan elapsed, double value);

		private delegate void HoldProxy(TimedPlan instance, TimeSpan elapsed);

		private delegate void HoldWithValueProxy(TimedPlan instance, TimeSpan elapsed, double value);
	}
}
