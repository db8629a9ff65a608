/*
 * Returns the object as a PageProvider, or null when it is null or of another type.
 */
namespace ZenreVio
{
	internal sealed class IconService
	{
		internal static PageProvider DisableDisk(object parentVersion)
		{
			return parentVersion as PageProvider;
		}
	}
}
