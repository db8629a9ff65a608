/*
 * Creates a PathInfo array of the given length with default slots; a negative length throws
 * OverflowException.
 */
namespace ZenreVio
{
	internal sealed class ImageSerializer
	{
		internal static PathInfo[] DisableDisk(int parentVersion)
		{
			return new PathInfo[parentVersion];
		}
	}
}
