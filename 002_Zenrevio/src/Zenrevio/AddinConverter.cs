/*
 * Resets a Weight variable, passed by reference, to its default value.
 */
using BeldaLor;

namespace ZenreVio
{
	internal sealed class AddinConverter
	{
		internal static void DisableDisk(ref Weight target)
		{
			target = default(Weight);
		}
	}
}
