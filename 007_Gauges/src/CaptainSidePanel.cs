/*
 * Sealed PrimaryFlightDisplay3 variant whose constructor always passes true to its base.
 */
namespace Gauges
{
	sealed class CaptainSidePanel : PrimaryFlightDisplay3
	{
		public CaptainSidePanel() : base(true)
		{
		}
	}
}
