/*
 * Returns the CalibrationPoint array's length as nuint, e.g. 3 points give 3; null throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class EmulatorInvoker
	{
		internal static nuint DisableDisk(CyvoTor.Lever.CalibrationPoint[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
