/*
 * Returns the OptionsInvoker array's length as nuint, e.g. 4 entries give 4; null throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class NetworkAttribute
	{
		internal static nuint DisableDisk(QueueType.OptionsInvoker[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
