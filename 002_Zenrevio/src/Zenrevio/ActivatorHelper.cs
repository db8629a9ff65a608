/*
 * Allocates a jagged float array whose inner arrays all start null.
 */
namespace ZenreVio
{
	internal sealed class ActivatorHelper
	{
		internal static float[][] DisableDisk(int length)
		{
			return new float[length][];
		}
	}
}
