/*
 * Creates a bool array of the given length with every element false; a negative length throws
 * OverflowException.
 */
namespace ZenreVio
{
	internal sealed class FileStack
	{
		internal static bool[] DisableDisk(int parentVersion)
		{
			return new bool[parentVersion];
		}
	}
}
