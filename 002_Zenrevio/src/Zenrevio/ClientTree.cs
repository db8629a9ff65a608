/*
 * Returns the array's length as nuint; a length is never negative, so the value is exact, and a
 * null array throws NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class ClientTree
	{
		internal static nuint DisableDisk(SolutionSet[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
