/*
 * Casts an object to Offset<float>; any other type throws InvalidCastException.
 */
using FSUIPC;

namespace ZenreVio
{
	internal sealed class AssistantStream
	{
		internal static Offset<float> DisableDisk(object value)
		{
			return (Offset<float>)value;
		}
	}
}
