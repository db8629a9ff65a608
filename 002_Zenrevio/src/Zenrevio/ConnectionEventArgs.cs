/*
 * Returns the RouteItem array's length as nuint, e.g. 6 items give 6; null throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class ConnectionEventArgs
	{
		internal static nuint DisableDisk(BeldaLor.RouteItem[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
