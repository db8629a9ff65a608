/*
 * Returns the runtime type handle of System.MulticastDelegate, taking no arguments and reading no
 * state.
 */
using System;

namespace ZenreVio
{
	internal sealed class FunctionEventArgs
	{
		internal static System.RuntimeTypeHandle DisableDisk()
		{
			return typeof(System.MulticastDelegate).TypeHandle;
		}
	}
}
