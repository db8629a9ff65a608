namespace Gauges
{
	sealed class RoundedSignedSingleDigitFormat : ChronoClock
	{
		/// <summary>
		/// Same flags as RoundedSignedDoubleDigitFormat, but with 1 as the first argument.
		/// </summary>
		public RoundedSignedSingleDigitFormat() : base(1, true, true) { }
	}
}
