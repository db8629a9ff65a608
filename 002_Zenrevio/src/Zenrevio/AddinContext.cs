/*
 * Allocates a DeviceQueue array of the given length, each slot at its default.
 */
namespace ZenreVio
{
	internal sealed class AddinContext
	{
		internal static DeviceQueue[] DisableDisk(int length)
		{
			return new DeviceQueue[length];
		}
	}
}
