/*
 * Returns the SessionEntry array's length as nuint, e.g. 2 entries give 2; null throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class MemoryStack
	{
		internal static nuint DisableDisk(ProcessLayout.SessionEntry[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
