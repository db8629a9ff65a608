/*
 * Converts an object to ConstructorInfo with as, yielding null on mismatch.
 */
using System.Reflection;

namespace ZenreVio
{
	internal sealed class BuilderStack
	{
		internal static ConstructorInfo DisableDisk(object value)
		{
			return value as ConstructorInfo;
		}
	}
}
