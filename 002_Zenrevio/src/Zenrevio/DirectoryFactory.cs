/*
 * Returns the object as a CyvoTor.IOCP, or null when it is null or of another type.
 */
namespace ZenreVio
{
	internal sealed class DirectoryFactory
	{
		internal static CyvoTor.IOCP DisableDisk(object parentVersion)
		{
			return parentVersion as CyvoTor.IOCP;
		}
	}
}
