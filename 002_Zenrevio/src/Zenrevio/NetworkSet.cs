/*
 * Returns the EHIDIDEnum array's length as nuint, e.g. 3 entries give 3; null throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class NetworkSet
	{
		internal static nuint DisableDisk(AssistantAttribute.EHIDIDEnum[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
