/*
 * Casts an object to an Action delegate; any other type throws InvalidCastException.
 */
using System;

namespace ZenreVio
{
	internal sealed class ActionOptions
	{
		internal static Action DisableDisk(object value)
		{
			return (Action)value;
		}
	}
}
