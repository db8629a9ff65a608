/*
 * Returns the runtime type handle of ObdeTro.IAircraftDataSource, taking no arguments and reading
 * no state.
 */
using System;

namespace ZenreVio
{
	internal sealed class GroupList
	{
		internal static System.RuntimeTypeHandle DisableDisk()
		{
			return typeof(ObdeTro.IAircraftDataSource).TypeHandle;
		}
	}
}
