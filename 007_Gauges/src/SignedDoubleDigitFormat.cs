namespace Gauges
{
	sealed class SignedDoubleDigitFormat : ChronoClock
	{
		/// <summary>
		/// Differs from DoubleDigitFormat only in the second base argument.
		/// </summary>
		public SignedDoubleDigitFormat() : base(2, true, false) { }
	}
}
