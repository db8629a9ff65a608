/*
 * Returns the GlobalEntityEnum array's length as nuint, e.g. 5 entries give 5; null throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class DatabaseStream
	{
		internal static nuint DisableDisk(ObdeTro.GlobalEntityEnum[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
