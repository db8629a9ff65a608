/*
 * Indicator system tied to a position and a value range. Latitude, longitude, minimum and maximum
 * are private fields read back through plain getters, and GetVoltage returns a fixed 115. Refresh,
 * Tick, Process and StateProvider.GetState each fetch a handler from Module1.Invoke by number and
 * call it with their instance. A bare catch rethrows any exception unchanged.
 */
using System.Runtime.CompilerServices;
using CyvoTor;
using BeldaLor;
using ObdeTro;

namespace FlightSimBridge
{
	internal class ValueRangeIndicator : BaseSystem, IGeoPosition
	{
		private int primaryIndex;

		private int index;

		private ButtonControl button;

		private SystemIndicator indicator;

		private FailureAlert warning;

		private FailureAlert secondaryAlert;

		private double latitude;

		private double longitude;

		private double minimum;

		private double maximum;

		/// <summary>
		/// Nullable, so a missing value can be told apart from a value of 0.
		/// </summary>
		private double? lastValue;

		public FailureAlert Warning
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return warning;
			}
			// Private setter, so outside code can read Warning but cannot replace it.
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				warning = value;
			}
		}

		public override void Refresh()
		{
			try
			{
				((RefreshHandler)Module1.Invoke.Invoke(114)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Minimum and Maximum have no setters, so code outside the class can read the bounds but
		/// not change them.
		/// </summary>
		public double Minimum
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return minimum;
			}
		}

		public double Maximum
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return maximum;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override double GetVoltage()
		{
			return 115d;
		}

		public override void Tick()
		{
			try
			{
				((TickHandler)Module1.Invoke.Invoke(115)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		public void Process()
		{
			try
			{
				((ProcessHandler)Module1.Invoke.Invoke(116)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetLatitude()
		{
			return latitude;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetLongitude()
		{
			return longitude;
		}

		private delegate void RefreshHandler(ValueRangeIndicator instance);

		private delegate void TickHandler(ValueRangeIndicator instance);

		private delegate void ProcessHandler(ValueRangeIndicator instance);

		/// <summary>
		/// Pairs an owning ValueRangeIndicator with an index and passes both, through this
		/// instance, to the fetched StateGetter.
		/// </summary>
		private sealed class StateProvider
		{
			public ValueRangeIndicator owner;

			public int index;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public StateProvider()
			{
			}

			internal IndicatorState GetState()
			{
				try
				{
					return ((StateGetter)Module1.Invoke.Invoke(117)).Invoke(this);
				}
				catch
				{
					throw;
				}
			}

			private delegate IndicatorState StateGetter(StateProvider instance);
		}
	}
}
