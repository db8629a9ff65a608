/*
 * Returns the runtime type handle of warningGroupEnum, taking no arguments and reading no state.
 */
using System;

namespace ZenreVio
{
	internal sealed class MenuItemSerializer
	{
		internal static System.RuntimeTypeHandle DisableDisk()
		{
			return typeof(warningGroupEnum).TypeHandle;
		}
	}
}
