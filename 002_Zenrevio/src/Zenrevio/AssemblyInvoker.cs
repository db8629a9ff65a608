/*
 * Converts an object to Offset<uint> with as, yielding null on mismatch.
 */
using FSUIPC;

namespace ZenreVio
{
	internal sealed class AssemblyInvoker
	{
		internal static Offset<uint> DisableDisk(object value)
		{
			return value as Offset<uint>;
		}
	}
}
