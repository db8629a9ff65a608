/*
 * Returns the Indicator array's length as nuint, e.g. 2 entries give 2; null throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class DomainDictionary
	{
		internal static nuint DisableDisk(CyvoTor.Indicator[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
