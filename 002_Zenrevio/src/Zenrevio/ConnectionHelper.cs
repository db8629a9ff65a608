/*
 * Returns the runtime type handle of ObdeTro.IMCP, taking no arguments and reading no state.
 */
using System;

namespace ZenreVio
{
	internal sealed class ConnectionHelper
	{
		internal static System.RuntimeTypeHandle DisableDisk()
		{
			return typeof(ObdeTro.IMCP).TypeHandle;
		}
	}
}
