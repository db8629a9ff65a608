/*
 * Casts an object to an EventHandler delegate; other types throw InvalidCastException.
 */
using System;

namespace ZenreVio
{
	internal sealed class ClientResolver
	{
		internal static EventHandler DisableDisk(object value)
		{
			return (EventHandler)value;
		}
	}
}
