/*
 * Creates a ComponentAttribute array of the given length with default slots; a negative length
 * throws OverflowException.
 */
namespace ZenreVio
{
	internal sealed class FileManager
	{
		internal static ComponentAttribute[] DisableDisk(int parentVersion)
		{
			return new ComponentAttribute[parentVersion];
		}
	}
}
