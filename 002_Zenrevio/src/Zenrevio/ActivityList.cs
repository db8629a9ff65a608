/*
 * Resets a NativeOverlapped structure, passed by reference, to its zeroed default.
 */
using System.Threading;

namespace ZenreVio
{
	internal sealed class ActivityList
	{
		internal static void DisableDisk(ref NativeOverlapped target)
		{
			target = default(NativeOverlapped);
		}
	}
}
