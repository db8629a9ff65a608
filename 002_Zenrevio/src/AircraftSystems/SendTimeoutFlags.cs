/*
 * Unsigned combinable flags that match the Win32 SMTO_ send-timeout constants; SMTO_NORMAL sets no
 * bit.
 */
using System;

namespace AircraftSystems
{
	[Flags]
	internal enum SendTimeoutFlags : uint
	{
		SMTO_NORMAL = 0u,
		SMTO_BLOCK = 1u,
		SMTO_ABORTIFHUNG = 2u,
		SMTO_NOTIMEOUTIFNOTHUNG = 8u
	}
}
