/*
 * Returns the runtime type handle of AlteLin.HardwareHostService, taking no arguments and reading
 * no state.
 */
using System;

namespace ZenreVio
{
	internal sealed class EditorConverter
	{
		internal static System.RuntimeTypeHandle DisableDisk()
		{
			return typeof(AlteLin.HardwareHostService).TypeHandle;
		}
	}
}
