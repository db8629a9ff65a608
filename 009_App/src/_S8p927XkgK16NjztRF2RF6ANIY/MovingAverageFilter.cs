/*
 * MovingAverageFilter holds settings (windowSeconds, smoothingFactor, threshold) and result fields
 * (average, variance, minimum, maximum, sampleCount) beside a running sum, a sum of squares, a
 * queue of samples and a stopwatch. Filter is its one operation: it hands the filter and a sample
 * to the delegate under key 3206 and returns that delegate's double. Every property except Filter
 * is a plain field read or write.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace _S8p927XkgK16NjztRF2RF6ANIY
{
	internal class MovingAverageFilter
	{
		private double windowSeconds;

		private double smoothingFactor;

		private double threshold;

		private double average;

		private double variance;

		private double minimum;

		private double maximum;

		private int sampleCount;

		private double sum;

		private double sumOfSquares;

		private Queue<double> samples = new Queue<double>();

		private readonly Stopwatch stopwatch = new Stopwatch();

		public double WindowSeconds
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return windowSeconds;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				windowSeconds = value;
			}
		}

		public double SmoothingFactor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return smoothingFactor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				smoothingFactor = value;
			}
		}

		public double Threshold
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return threshold;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				threshold = value;
			}
		}

		public double Average
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return average;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				average = value;
			}
		}

		public double Variance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return variance;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				variance = value;
			}
		}

		public double Minimum
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return minimum;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				minimum = value;
			}
		}

		/// <summary>
		/// Unlike Average, Variance and Minimum, Maximum and SampleCount have public setters, so
		/// callers can overwrite them between Filter calls.
		/// </summary>
		public double Maximum
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return maximum;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				maximum = value;
			}
		}

		public int SampleCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return sampleCount;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				sampleCount = value;
			}
		}

		/// <summary>
		/// Filter itself reads and writes none of the fields; its only inputs are this filter and
		/// the sample.
		/// </summary>
		public double Filter(double sample)
		{
			try
			{
				return ((MovingAverageFilter.FilterHandler)(object)Module1.Invoke.Invoke(3206))(this, sample);
			}
			catch
			{
				throw;
			}
		}

		private delegate double FilterHandler(MovingAverageFilter filter, double sample);
	}
}
