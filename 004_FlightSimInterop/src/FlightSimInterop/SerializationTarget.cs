/*
 * All (0x3) equals Objects | Arrays; Auto is a separate bit, 0x4.
 */
using System;

namespace FlightSimInterop;

[Flags]
public enum SerializationTarget
{
	None = 0x0,
	Objects = 0x1,
	Arrays = 0x2,
	All = 0x3,
	Auto = 0x4
}
