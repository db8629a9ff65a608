/*
 * Returns the TermProc array's length as nuint, e.g. 2 entries give 2; null throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class ControlToken
	{
		internal static nuint DisableDisk(CyvoTor.TermProc[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
