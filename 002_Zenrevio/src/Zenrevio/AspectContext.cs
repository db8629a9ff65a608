/*
 * Allocates an Offset<uint> array of the given length, every slot null.
 */
using FSUIPC;

namespace ZenreVio
{
	internal sealed class AspectContext
	{
		internal static Offset<uint>[] DisableDisk(int length)
		{
			return new Offset<uint>[length];
		}
	}
}
