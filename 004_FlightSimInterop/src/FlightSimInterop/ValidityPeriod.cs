/*
 * ValidityPeriod is an immutable pair of start and end times with queries for containment,
 * overlap, intersection, union, time remaining and expiry. Its own code only stores the two dates,
 * checks expiry and wires up equality. The other queries and ToString are fetched from
 * Module1.Invoke.Invoke by integer key and called as the matching private delegate. Equality comes
 * from ValueEquality, which compares hash codes, and the hash code here is the hash of ToString.
 * So two periods count as equal when their ToString texts hash alike.
 */
namespace FlightSimInterop
{
    using System;

    class ValidityPeriod : ValueEquality<ValidityPeriod>
	{
		private readonly DateTime endDate;
        private readonly DateTime startDate;

		/// <summary>
		/// Nothing checks that start comes before end, so a period whose end precedes its start can
		/// be built.
		/// </summary>
		public ValidityPeriod(DateTime start, DateTime end)
		{
			startDate = start;
			endDate = end;
		}

		public TimeSpan Remaining
		{
			get
			{
				try { return ((RemainingFunc)Module1.Invoke.Invoke(11464))(this); }
				catch { throw; }
			}
		}

		public DateTime Start
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get => startDate;
		}

		public DateTime End
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get => endDate;
		}

		public bool Contains(DateTime date)
		{
			try { return ((ContainsDateFunc)Module1.Invoke.Invoke(11465))(this, date); }
			catch { throw; }
		}

		public bool Contains(TimeSpan span)
		{
			try { return ((ContainsSpanFunc)Module1.Invoke.Invoke(11466))(this, span); }
			catch { throw; }
		}

		public bool Overlaps(ValidityPeriod other)
		{
			try { return ((OverlapsFunc)Module1.Invoke.Invoke(11467))(this, other); }
			catch { throw; }
		}

		public ValidityPeriod Intersect(ValidityPeriod other)
		{
			try { return ((IntersectFunc)Module1.Invoke.Invoke(11468))(this, other); }
			catch { throw; }
		}

		public ValidityPeriod Union(ValidityPeriod other)
		{
			try { return ((UnionFunc)Module1.Invoke.Invoke(11469))(this, other); }
			catch { throw; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool IsExpired()
		{
			// DateTime comparison uses ticks and ignores Kind, so End is treated as if it were
			// UTC. The end instant itself is not expired; only times after it are.
			return DateTime.UtcNow > endDate;
		}

		public override string ToString()
		{
			try { return ((ToStringFunc)Module1.Invoke.Invoke(11470))(this); }
			catch { throw; }
		}

#pragma warning disable RECS0025
#pragma warning disable RECS0061
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			// The hash depends entirely on the ToString delegate. If ToString leaves out a field,
			// periods that differ only in that field hash and compare equal.
			return ToString().GetHashCode();
		}
#pragma warning restore RECS0061
#pragma warning restore RECS0025

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static bool Equal(ValidityPeriod left, ValidityPeriod right)
		{
            // Reference-equal arguments, including two nulls, give true; one null gives false;
            // otherwise the hash-based Equals decides.
            return ValueEquality<ValidityPeriod>.AreEqual(
                left, right);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public static bool NotEqual(ValidityPeriod left, ValidityPeriod right)
		{
			// NotEqual uses its own delegate instead of negating Equal, so the two have to be kept
			// consistent.
			try { return ((NotEqualFunc)Module1.Invoke.Invoke(11471))(left, right); }
			catch { throw; }
		}

		/// <summary>
		/// Whether the label changes ToString, and with it hashing and equality, is decided by the
		/// WithLabelFunc delegate.
		/// </summary>
		public ValidityPeriod WithLabel(string label)
		{
			try { return ((WithLabelFunc)Module1.Invoke.Invoke(11472))(this, label); }
			catch { throw; }
		}

		private delegate TimeSpan RemainingFunc(ValidityPeriod self);

		private delegate bool ContainsDateFunc(ValidityPeriod self, DateTime date);

		private delegate bool ContainsSpanFunc(ValidityPeriod self, TimeSpan span);

		private delegate bool OverlapsFunc(
			ValidityPeriod self,
			ValidityPeriod other);

		private delegate ValidityPeriod IntersectFunc(
			ValidityPeriod self,
			ValidityPeriod other);

		private delegate ValidityPeriod UnionFunc(
			ValidityPeriod self,
			ValidityPeriod other);

		private delegate string ToStringFunc(ValidityPeriod self);

		private delegate bool NotEqualFunc(
			ValidityPeriod left,
			ValidityPeriod right);

		private delegate ValidityPeriod WithLabelFunc(ValidityPeriod self, string label);
    }
}
