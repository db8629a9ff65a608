/*
 * Creates a MenuItemTree array of the given length with default slots; a negative length throws
 * OverflowException.
 */
namespace ZenreVio
{
	internal sealed class DatabaseSite
	{
		internal static MenuItemTree[] DisableDisk(int parentVersion)
		{
			return new MenuItemTree[parentVersion];
		}
	}
}
