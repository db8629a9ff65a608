/*
 * Returns the SolutionStream array's length as nuint, e.g. 4 elements give 4; a null array throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class CommandStream
	{
		internal static nuint DisableDisk(SolutionStream[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
