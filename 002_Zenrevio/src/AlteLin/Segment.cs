/*
 * Stores one segment's range, reference point, coefficients and labels; both constructors copy
 * their arguments into fields without checking that start and end are in order.
 */
using System.Runtime.CompilerServices;

namespace AlteLin
{
	internal partial class Segment
	{
		internal double Start;

		internal double End;

		/// <summary>
		/// Point where Profile.EnumerateSamples evaluates the segment for its EndName value.
		/// </summary>
		internal double Reference;

		internal double[] Coefficients;

		internal bool IsFixed;

		internal bool isReversed;

		private double tolerance;

		/// <summary>
		/// When null, Profile.EnumerateSamples emits no end sample for this segment.
		/// </summary>
		internal string EndName;

		/// <summary>
		/// When null, Profile.EnumerateSamples emits no start sample.
		/// </summary>
		internal string Name;

		internal double Tolerance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return tolerance;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				tolerance = value;
			}
		}

		internal Segment(double[] coefficients, double start, double end, double reference, bool isFixed)
		{
			Coefficients = coefficients;
			Start = start;
			End = end;
			Reference = reference;
			IsFixed = isFixed;
		}

		/// <summary>
		/// Unlike the coefficient constructor, this one also sets the reversed flag.
		/// </summary>
		internal Segment(float weight, double start, double end, double reference, bool isFixed, bool reversed)
		{
			Weight = weight;
			Start = start;
			End = end;
			Reference = reference;
			IsFixed = isFixed;
			isReversed = reversed;
		}
	}
}
