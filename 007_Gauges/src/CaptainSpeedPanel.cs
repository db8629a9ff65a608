/*
 * Sealed SpeedPanel variant whose constructor passes true, selecting IAS source index 0.
 */
namespace Gauges
{
	sealed class CaptainSpeedPanel : SpeedPanel
	{
		public CaptainSpeedPanel() : base(true)
		{
		}
	}
}
