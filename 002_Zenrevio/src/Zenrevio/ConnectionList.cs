/*
 * Returns the runtime type handle of BeldaLor.RadioIDEnum, taking no arguments and reading no
 * state.
 */
using System;

namespace ZenreVio
{
	internal sealed class ConnectionList
	{
		internal static System.RuntimeTypeHandle DisableDisk()
		{
			return typeof(BeldaLor.RadioIDEnum).TypeHandle;
		}
	}
}
