/*
 * Returns the OptionsDictionary array's length as nuint, e.g. 2 entries give 2; null throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class EmulatorQueue
	{
		internal static nuint DisableDisk(OptionsDictionary[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
