/*
 * Returns the runtime type handle of ObdeTro.ICDUGlobal, taking no arguments and reading no state.
 */
using System;

namespace ZenreVio
{
	internal sealed class DialogScope
	{
		internal static System.RuntimeTypeHandle DisableDisk()
		{
			return typeof(ObdeTro.ICDUGlobal).TypeHandle;
		}
	}
}
