/*
 * Returns the ConfigFactory array's length as nuint, e.g. 5 entries give 5; null throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class NodeSite
	{
		internal static nuint DisableDisk(CommandHelper.ConfigFactory[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
