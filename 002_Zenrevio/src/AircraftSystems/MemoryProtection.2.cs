/*
 * Each member is a distinct single bit from 0x1 to 0x400, so values can be ORed; for example,
 * ExecuteRead | Guard is 0x120.
 */
using System;

namespace AircraftSystems
{
	[Flags]
	internal enum MemoryProtection : uint
	{
		NoAccess = 0x1u,
		Readonly = 2u,
		ReadWrite = 4u,
		WriteCopy = 8u,
		Execute = 0x10u,
		ExecuteRead = 0x20u,
		ExecuteReadWrite = 0x40u,
		ExecuteWriteCopy = 0x80u,
		Guard = 0x100u,
		NoCache = 0x200u,
		WriteCombine = 0x400u
	}
}
