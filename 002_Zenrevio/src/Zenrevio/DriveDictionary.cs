/*
 * Returns the DomainSet array's length as nuint, e.g. 5 entries give 5; null throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class DriveDictionary
	{
		internal static nuint DisableDisk(ToolbarDictionary.DomainSet[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
