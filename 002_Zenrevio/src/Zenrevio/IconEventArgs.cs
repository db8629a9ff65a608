/*
 * Returns the object as a CyvoTor.PrivateWaypoint, or null when it is null or another type.
 */
namespace ZenreVio
{
	internal sealed class IconEventArgs
	{
		internal static CyvoTor.PrivateWaypoint DisableDisk(object parentVersion)
		{
			return parentVersion as CyvoTor.PrivateWaypoint;
		}
	}
}
