namespace Gauges
{
	sealed class SingleDigitFormat : ChronoClock
	{
		/// <summary>
		/// Differs from SignedSingleDigitFormat only in the second base argument.
		/// </summary>
		public SingleDigitFormat() : base(1, false, false) { }
	}
}
