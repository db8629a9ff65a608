/*
 * Returns a Waypoint array's length as nuint; a null array throws NullReferenceException.
 */
using System;
using CyvoTor;

namespace ZenreVio
{
	internal sealed class ActionSerializer
	{
		internal static nuint DisableDisk(Waypoint[] array)
		{
			return (nuint)array.Length;
		}
	}
}
