namespace Gauges
{
	sealed class RoundedSignedDoubleDigitFormat : ChronoClock
	{
		/// <summary>
		/// Differs from SignedDoubleDigitFormat only in the third base argument.
		/// </summary>
		public RoundedSignedDoubleDigitFormat() : base(2, true, true) { }
	}
}
