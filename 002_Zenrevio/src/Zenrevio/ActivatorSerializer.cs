/*
 * Casts an object to Offset<int>; any other type throws InvalidCastException.
 */
using FSUIPC;

namespace ZenreVio
{
	internal sealed class ActivatorSerializer
	{
		internal static Offset<int> DisableDisk(object value)
		{
			return (Offset<int>)value;
		}
	}
}
