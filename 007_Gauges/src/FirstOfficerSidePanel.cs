/*
 * Sealed PrimaryFlightDisplay3 variant whose constructor always passes false to its base.
 */
namespace Gauges
{
	sealed class FirstOfficerSidePanel : PrimaryFlightDisplay3
	{
		public FirstOfficerSidePanel() : base(false)
		{
		}
	}
}
