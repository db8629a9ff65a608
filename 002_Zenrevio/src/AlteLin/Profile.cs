/*
 * Holds a list of segments plus an active flag, builds a one-segment profile from either
 * coefficients or a weight, and exposes the segments and their labelled sample values.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace AlteLin
{
	public class Profile
	{
		private bool isActive;

		private List<Segment> segments = new List<Segment>();

		/// <summary>
		/// Leaves the segment list empty, so EnumerateSamples yields nothing for this profile.
		/// </summary>
		private Profile(bool active)
		{
			isActive = active;
		}

		public Profile(double[] coefficients, double start, double end, bool active)
		{
			isActive = active;
			// The segment gets Start 0, End from start and Reference from end.
			segments.Add(new Segment(coefficients, 0.0, start, end, false));
		}

		public Profile(float weight, double start, double end)
		{
			isActive = false;
			// This segment is neither fixed nor reversed.
			segments.Add(new Segment(weight, 0.0, start, end, false, false));
		}

		/// <summary>
		/// Each named segment yields its Start, and each segment with an EndName yields the value
		/// evaluated at its Reference.
		/// </summary>
		internal IEnumerable<FlightProfile.LabeledValue> EnumerateSamples()
		{
			foreach (Segment item in segments)
			{
				if (item.Name != null)
				{
					yield return new FlightProfile.LabeledValue(item.Name, item.Start);
				}
				if (item.EndName != null)
				{
					item.TryEvaluate(item.Reference, out var value);
					yield return new FlightProfile.LabeledValue(item.EndName, value);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal IEnumerable<Segment> GetSegments()
		{
			// Returns the live list itself, not a copy.
			return segments;
		}
	}
}
