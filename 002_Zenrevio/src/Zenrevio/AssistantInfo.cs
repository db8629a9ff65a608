/*
 * Returns Line's runtime type handle without needing an instance of it.
 */
using System;

namespace ZenreVio
{
	internal sealed class AssistantInfo
	{
		internal static RuntimeTypeHandle DisableDisk()
		{
			return typeof(Line).TypeHandle;
		}
	}
}
