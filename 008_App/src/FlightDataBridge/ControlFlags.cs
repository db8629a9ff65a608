/*
 * Bit-flag set holding only MASTER (0x1); zero means no flag is set.
 */
using System;

namespace FlightDataBridge;

[Flags]
internal enum ControlFlags
{
	MASTER = 0x1
}
