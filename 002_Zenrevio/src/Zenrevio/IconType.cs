/*
 * Returns the ActivityProvider array's length as nuint, e.g. 3 entries give 3; null throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class IconType
	{
		internal static nuint DisableDisk(ActivityProvider[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
