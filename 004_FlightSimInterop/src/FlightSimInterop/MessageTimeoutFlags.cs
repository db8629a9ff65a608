/*
 * Option bits for SendMessageTimeout; SMTO_NORMAL is 0, meaning no flag is set.
 */
using System;

namespace FlightSimInterop;

[Flags]
internal enum MessageTimeoutFlags : uint
{
	SMTO_NORMAL = 0u,
	SMTO_BLOCK = 1u,
	SMTO_ABORTIFHUNG = 2u,
	SMTO_NOTIMEOUTIFNOTHUNG = 8u
}
