/*
 * Allocates an Offset<short> array of the given length, every slot null.
 */
using FSUIPC;

namespace ZenreVio
{
	internal sealed class AspectScope
	{
		internal static Offset<short>[] DisableDisk(int length)
		{
			return new Offset<short>[length];
		}
	}
}
