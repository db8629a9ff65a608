/*
 * Returns the object as a CyvoTor.IOElement, or null when it is null or of another type.
 */
namespace ZenreVio
{
	internal sealed class NetworkSettings
	{
		internal static CyvoTor.IOElement DisableDisk(object parentVersion)
		{
			return parentVersion as CyvoTor.IOElement;
		}
	}
}
