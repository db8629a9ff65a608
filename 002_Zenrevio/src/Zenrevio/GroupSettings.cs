/*
 * Returns the object as a ViewCollection, or null when it is null or of another type.
 */
namespace ZenreVio
{
	internal sealed class GroupSettings
	{
		internal static ViewCollection DisableDisk(object parentVersion)
		{
			return parentVersion as ViewCollection;
		}
	}
}
