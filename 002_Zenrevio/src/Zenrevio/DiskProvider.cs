/*
 * Returns the ViewSite array's length as nuint, e.g. 7 entries give 7; null throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class DiskProvider
	{
		internal static nuint DisableDisk(ViewSite[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
