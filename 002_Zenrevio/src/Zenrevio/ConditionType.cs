/*
 * Counts only the outer array of the jagged array as nuint: two inner arrays of five give 2.
 */
using System;

namespace ZenreVio
{
	internal sealed class ConditionType
	{
		internal static nuint DisableDisk(ObdeTro.GlobalEntityEnum[][] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
