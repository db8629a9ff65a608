/*
 * Creates an ObdeTro.LNAVLeg array of the given length with default slots; a negative length
 * throws OverflowException.
 */
namespace ZenreVio
{
	internal sealed class DeviceSerializer
	{
		internal static ObdeTro.LNAVLeg[] DisableDisk(int parentVersion)
		{
			return new ObdeTro.LNAVLeg[parentVersion];
		}
	}
}
