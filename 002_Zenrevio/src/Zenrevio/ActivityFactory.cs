/*
 * Resets a displayOption variable, passed by reference, to its default value.
 */
using ObdeTro;

namespace ZenreVio
{
	internal sealed class ActivityFactory
	{
		internal static void DisableDisk(ref displayOption target)
		{
			target = default(displayOption);
		}
	}
}
