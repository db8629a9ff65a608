/*
 * Returns the runtime type handle of ViewSite, taking no arguments and reading no state.
 */
using System;

namespace ZenreVio
{
	internal sealed class MenuItemToken
	{
		internal static System.RuntimeTypeHandle DisableDisk()
		{
			return typeof(ViewSite).TypeHandle;
		}
	}
}
