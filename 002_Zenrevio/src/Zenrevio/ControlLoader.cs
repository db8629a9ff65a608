/*
 * Creates a double array of the given length with every element 0.0; a negative length throws
 * OverflowException.
 */
namespace ZenreVio
{
	internal sealed class ControlLoader
	{
		internal static double[] DisableDisk(int parentVersion)
		{
			return new double[parentVersion];
		}
	}
}
