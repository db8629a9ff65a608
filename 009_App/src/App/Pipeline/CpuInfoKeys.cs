/*
 * Holds the text keys used to look up CPU details. Because they are consts, their values are
 * compiled into every caller.
 */
using System.Security.Permissions;

namespace App.Pipeline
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
