/*
 * Allocates a jagged GlobalEntityEnum array whose inner arrays all start null.
 */
using ObdeTro;

namespace ZenreVio
{
	internal sealed class AddinOptions
	{
		internal static GlobalEntityEnum[][] DisableDisk(int length)
		{
			return new GlobalEntityEnum[length][];
		}
	}
}
