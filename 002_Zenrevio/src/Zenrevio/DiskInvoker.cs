/*
 * Creates a DeviceCollection array of the given length with default slots; a negative length
 * throws OverflowException.
 */
namespace ZenreVio
{
	internal sealed class DiskInvoker
	{
		internal static DeviceCollection[] DisableDisk(int parentVersion)
		{
			return new DeviceCollection[parentVersion];
		}
	}
}
