/*
 * Unsigned flags, each a single bit from 0x1 to 0x400, so values combine by bitwise OR.
 */
using System;

namespace FlightSimInterop;

[Flags]
internal enum MemoryProtection : uint
{
	NoAccess = 0x1u,
	Readonly = 0x2u,
	ReadWrite = 0x4u,
	WriteCopy = 0x8u,
	Execute = 0x10u,
	ExecuteRead = 0x20u,
	ExecuteReadWrite = 0x40u,
	ExecuteWriteCopy = 0x80u,
	Guard = 0x100u,
	NoCache = 0x200u,
	WriteCombine = 0x400u
}
