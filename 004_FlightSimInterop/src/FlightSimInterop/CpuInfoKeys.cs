/*
 * String constants that name CPU information fields; because they are const, their values are
 * compiled into every caller.
 */
namespace FlightSimInterop
{
	internal static class CpuInfoKeys
	{
		internal const string PhysicalIdKey = "physical id";

		internal const string CpuCoresKey = "cpu cores";

		internal const string ModelNameKey = "model name";

		internal const string MaxFreqKey = "max freq";

		internal const string MinFreqKey = "min freq";
	}
}
