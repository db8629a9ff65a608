/*
 * Creates an ActivityProvider array of the given length with default slots; a negative length
 * throws OverflowException.
 */
namespace ZenreVio
{
	internal sealed class MenuItemLoader
	{
		internal static ActivityProvider[] DisableDisk(int parentVersion)
		{
			return new ActivityProvider[parentVersion];
		}
	}
}
