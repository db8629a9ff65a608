/*
 * Allocates a ResourceDesigner array of the given length, each slot at its default.
 */
namespace ZenreVio
{
	internal sealed class AspectTree
	{
		internal static ResourceDesigner[] DisableDisk(int length)
		{
			return new ResourceDesigner[length];
		}
	}
}
