/*
 * Allocates an Indicator array of the given length, each slot at its default.
 */
using CyvoTor;

namespace ZenreVio
{
	internal sealed class ActivityTree
	{
		internal static Indicator[] DisableDisk(int length)
		{
			return new Indicator[length];
		}
	}
}
