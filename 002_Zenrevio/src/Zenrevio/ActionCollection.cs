/*
 * Allocates an array of string/double tuples, every slot null.
 */
using System;

namespace ZenreVio
{
	internal sealed class ActionCollection
	{
		internal static Tuple<string, double>[] DisableDisk(int length)
		{
			return new Tuple<string, double>[length];
		}
	}
}
