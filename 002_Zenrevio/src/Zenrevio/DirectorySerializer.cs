/*
 * Returns the ProcessProvider array's length as nuint, e.g. 4 entries give 4; null throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class DirectorySerializer
	{
		internal static nuint DisableDisk(SolutionSet.ProcessProvider[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
