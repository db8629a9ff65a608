/*
 * Result comes entirely from BeldaLor.Weight's subtraction operator, first argument minus second.
 */
namespace ZenreVio
{
	internal sealed class MenuHelper
	{
		internal static BeldaLor.Weight DisableDisk(BeldaLor.Weight parentVersion, BeldaLor.Weight propStoreLength)
		{
			return parentVersion - propStoreLength;
		}
	}
}
