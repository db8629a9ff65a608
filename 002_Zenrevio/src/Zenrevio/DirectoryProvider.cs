/*
 * Creates a SolutionType array of the given length with default slots; a negative length throws
 * OverflowException.
 */
namespace ZenreVio
{
	internal sealed class DirectoryProvider
	{
		internal static SolutionType[] DisableDisk(int parentVersion)
		{
			return new SolutionType[parentVersion];
		}
	}
}
