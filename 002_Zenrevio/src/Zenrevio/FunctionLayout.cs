/*
 * Creates a SolutionSet array of the given length with default slots; a negative length throws
 * OverflowException.
 */
namespace ZenreVio
{
	internal sealed class FunctionLayout
	{
		internal static SolutionSet[] DisableDisk(int parentVersion)
		{
			return new SolutionSet[parentVersion];
		}
	}
}
