/*
 * Returns the runtime type handle of RegistryLayout, taking no arguments and reading no state.
 */
using System;

namespace ZenreVio
{
	internal sealed class LineQueue
	{
		internal static System.RuntimeTypeHandle DisableDisk()
		{
			return typeof(RegistryLayout).TypeHandle;
		}
	}
}
