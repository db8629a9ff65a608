/*
 * Converts an object to a Phidgets Encoder with as, yielding null on mismatch.
 */
using Phidgets;

namespace ZenreVio
{
	internal sealed class BuilderProvider
	{
		internal static Encoder DisableDisk(object value)
		{
			return value as Encoder;
		}
	}
}
