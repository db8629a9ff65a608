/*
 * Returns the double array's length as nuint, e.g. 12 values give 12; null throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class EditorAttribute
	{
		internal static nuint DisableDisk(double[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
