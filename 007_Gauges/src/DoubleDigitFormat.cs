namespace Gauges
{
	sealed class DoubleDigitFormat : ChronoClock
	{
		/// <summary>
		/// Same flags as SingleDigitFormat, but with 2 as the first argument.
		/// </summary>
		public DoubleDigitFormat() : base(2, false, false) { }
	}
}
