/*
 * Returns the float array's length as nuint, e.g. 8 floats give 8; null throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class ContextSerializer
	{
		internal static nuint DisableDisk(float[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
