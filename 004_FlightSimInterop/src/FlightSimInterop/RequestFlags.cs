/*
 * Combinable request flags: DEFAULT is 0, and TAGGED with UNBLOCK together make 3.
 */
using System;

namespace FlightSimInterop
{
	[Flags]
	internal enum RequestFlags
	{
		DEFAULT = 0x0,
		TAGGED = 0x1,
		UNBLOCK = 0x2
	}
}
