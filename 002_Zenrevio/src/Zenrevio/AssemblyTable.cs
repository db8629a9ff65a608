/*
 * Converts an object to PIDControllableGauge with as, yielding null on mismatch.
 */
using CyvoTor;

namespace ZenreVio
{
	internal sealed class AssemblyTable
	{
		internal static PIDControllableGauge DisableDisk(object value)
		{
			return value as PIDControllableGauge;
		}
	}
}
