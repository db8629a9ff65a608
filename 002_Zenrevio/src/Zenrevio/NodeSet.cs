/*
 * Returns the runtime type handle of ObdeTro.ThrustLimitEnum, taking no arguments and reading no
 * state.
 */
using System;

namespace ZenreVio
{
	internal sealed class NodeSet
	{
		internal static System.RuntimeTypeHandle DisableDisk()
		{
			return typeof(ObdeTro.ThrustLimitEnum).TypeHandle;
		}
	}
}
