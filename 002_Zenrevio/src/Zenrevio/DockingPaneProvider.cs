/*
 * Returns the runtime type handle of CyvoTor.IRemoteHardwareHost, taking no arguments and reading
 * no state.
 */
using System;

namespace ZenreVio
{
	internal sealed class DockingPaneProvider
	{
		internal static System.RuntimeTypeHandle DisableDisk()
		{
			return typeof(CyvoTor.IRemoteHardwareHost).TypeHandle;
		}
	}
}
