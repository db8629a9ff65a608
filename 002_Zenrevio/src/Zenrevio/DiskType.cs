/*
 * Casts an object to FileSite; a value of any other type throws InvalidCastException.
 */
namespace ZenreVio
{
	internal sealed class DiskType
	{
		internal static FileSite DisableDisk(object parentVersion)
		{
			return (FileSite)parentVersion;
		}
	}
}
