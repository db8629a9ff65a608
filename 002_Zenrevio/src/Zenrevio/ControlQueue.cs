/*
 * Returns the object as a DeviceQueue, or null when it is null or of another type.
 */
namespace ZenreVio
{
	internal sealed class ControlQueue
	{
		internal static DeviceQueue DisableDisk(object parentVersion)
		{
			return parentVersion as DeviceQueue;
		}
	}
}
