/*
 * Casts an object to MethodInfo; any other type throws InvalidCastException.
 */
using System.Reflection;

namespace ZenreVio
{
	internal sealed class AspectDictionary
	{
		internal static MethodInfo DisableDisk(object value)
		{
			return (MethodInfo)value;
		}
	}
}
