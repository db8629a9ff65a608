/*
 * Creates the outer level of a jagged int array; each of the given number of rows starts null.
 */
namespace ZenreVio
{
	internal sealed class GroupDesigner
	{
		internal static int[][] DisableDisk(int parentVersion)
		{
			return new int[parentVersion][];
		}
	}
}
