/*
 * Counts only the outer array of the jagged double array: three rows of any width give 3.
 */
using System;

namespace ZenreVio
{
	internal sealed class FunctionInfo
	{
		internal static nuint DisableDisk(double[][] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
