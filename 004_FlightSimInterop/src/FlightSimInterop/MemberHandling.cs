/*
 * Flags where IgnoreAndPopulate (3) is Ignore combined with Populate, and Include is zero.
 */
using System;

namespace FlightSimInterop
{
	[Flags]
	public enum MemberHandling
	{
		Include = 0x0,
		Ignore = 0x1,
		Populate = 0x2,
		IgnoreAndPopulate = 0x3
	}
}
