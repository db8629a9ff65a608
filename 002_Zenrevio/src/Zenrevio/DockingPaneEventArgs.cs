/*
 * Creates a SolutionStream array of the given length with default slots; a negative length throws
 * OverflowException.
 */
namespace ZenreVio
{
	internal sealed class DockingPaneEventArgs
	{
		internal static SolutionStream[] DisableDisk(int parentVersion)
		{
			return new SolutionStream[parentVersion];
		}
	}
}
