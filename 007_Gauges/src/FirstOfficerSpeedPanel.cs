/*
 * Sealed SpeedPanel variant whose constructor passes false, selecting IAS source index 1.
 */
namespace Gauges
{
	sealed class FirstOfficerSpeedPanel : SpeedPanel
	{
		public FirstOfficerSpeedPanel() : base(false)
		{
		}
	}
}
