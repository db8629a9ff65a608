/*
 * Returns the object as a CyvoTor.IOEncoder, or null when it is null or of another type.
 */
namespace ZenreVio
{
	internal sealed class DatabaseType
	{
		internal static CyvoTor.IOEncoder DisableDisk(object parentVersion)
		{
			return parentVersion as CyvoTor.IOEncoder;
		}
	}
}
