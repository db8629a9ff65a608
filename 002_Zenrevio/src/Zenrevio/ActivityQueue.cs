/*
 * Returns DiskSet's runtime type handle without needing an instance of it.
 */
using System;

namespace ZenreVio
{
	internal sealed class ActivityQueue
	{
		internal static RuntimeTypeHandle DisableDisk()
		{
			return typeof(DiskSet).TypeHandle;
		}
	}
}
