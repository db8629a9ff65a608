/*
 * Returns the object as a CyvoTor.Switch, or null when it is null or of another type.
 */
namespace ZenreVio
{
	internal sealed class DirectoryTree
	{
		internal static CyvoTor.Switch DisableDisk(object parentVersion)
		{
			return parentVersion as CyvoTor.Switch;
		}
	}
}
