/*
 * Returns the short array's length as nuint, e.g. 10 values give 10; null throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class DockingPaneSite
	{
		internal static nuint DisableDisk(short[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
