/*
 * Returns the runtime type handle of SolutionScope, taking no arguments and reading no state.
 */
using System;

namespace ZenreVio
{
	internal sealed class NetworkStream
	{
		internal static System.RuntimeTypeHandle DisableDisk()
		{
			return typeof(SolutionScope).TypeHandle;
		}
	}
}
