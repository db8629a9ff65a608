/*
 * Converts an object to Offset<ushort> with as, giving null instead of throwing.
 */
using FSUIPC;

namespace ZenreVio
{
	internal sealed class ActivatorService
	{
		internal static Offset<ushort> DisableDisk(object value)
		{
			return value as Offset<ushort>;
		}
	}
}
