/*
 * Returns the runtime type handle of the serial-port StopBits enum, taking no arguments and
 * reading no state.
 */
using System;

namespace ZenreVio
{
	internal sealed class ImageSettings
	{
		internal static System.RuntimeTypeHandle DisableDisk()
		{
			return typeof(System.IO.Ports.StopBits).TypeHandle;
		}
	}
}
