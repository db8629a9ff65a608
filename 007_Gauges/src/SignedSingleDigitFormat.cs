namespace Gauges
{
	sealed class SignedSingleDigitFormat : ChronoClock
	{
		/// <summary>
		/// Differs from RoundedSignedSingleDigitFormat only in the third base argument.
		/// </summary>
		public SignedSingleDigitFormat() : base(1, true, false) { }
	}
}
