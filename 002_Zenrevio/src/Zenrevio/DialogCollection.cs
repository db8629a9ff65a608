/*
 * Result comes entirely from ClientQueue.CloseDisk, called with the two queues in the same
 * argument order.
 */
namespace ZenreVio
{
	internal sealed class DialogCollection
	{
		internal static bool DisableDisk(ClientQueue parentVersion, ClientQueue propStoreLength)
		{
			return ClientQueue.CloseDisk(parentVersion, propStoreLength);
		}
	}
}
