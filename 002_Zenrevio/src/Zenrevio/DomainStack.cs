/*
 * Returns the BookmarkToken array's length as nuint, e.g. 3 entries give 3; null throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class DomainStack
	{
		internal static nuint DisableDisk(BookmarkToken[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
