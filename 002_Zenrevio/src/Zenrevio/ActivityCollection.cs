/*
 * Resets a nullable TimeSpan, passed by reference, to having no value.
 */
using System;

namespace ZenreVio
{
	internal sealed class ActivityCollection
	{
		internal static void DisableDisk(ref TimeSpan? target)
		{
			target = default(TimeSpan?);
		}
	}
}
