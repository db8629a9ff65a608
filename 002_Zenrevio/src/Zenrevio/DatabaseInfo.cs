/*
 * Returns the runtime type handle of CyvoTor.Action1Data, taking no arguments and reading no
 * state.
 */
using System;

namespace ZenreVio
{
	internal sealed class DatabaseInfo
	{
		internal static System.RuntimeTypeHandle DisableDisk()
		{
			return typeof(CyvoTor.Action1Data).TypeHandle;
		}
	}
}
