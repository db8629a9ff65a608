/*
 * DEFAULT is 0 and sets no bit; the others are bits 1, 2 and 0x10, combinable.
 */
using System;

namespace FlightSimInterop;

[Flags]
internal enum RepeatFlags
{
	DEFAULT = 0,
	FAST_REPEAT_TIMER = 1,
	SLOW_REPEAT_TIMER = 2,
	GROUPID_IS_PRIORITY = 0x10
}
