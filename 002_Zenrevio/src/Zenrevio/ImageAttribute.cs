/*
 * Creates the outer level of a three-level jagged float array; each of the given number of slots
 * starts null.
 */
namespace ZenreVio
{
	internal sealed class ImageAttribute
	{
		internal static float[][][] DisableDisk(int parentVersion)
		{
			return new float[parentVersion][][];
		}
	}
}
