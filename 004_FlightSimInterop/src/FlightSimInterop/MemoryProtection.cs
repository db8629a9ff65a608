/*
 * Unsigned bit flags whose values match the Windows page-protection constants. Guard, NoCache and
 * WriteCombine are added to a base value, so ReadWrite | Guard is 0x104.
 */
namespace FlightSimInterop
{
    using System;

    [Flags]
    internal enum MemoryProtection : uint
    {
        NoAccess = 1,
        Readonly = 2,
        ReadWrite = 4,
        WriteCopy = 8,
        Execute = 0x10,
        ExecuteRead = 0x20,
        ExecuteReadWrite = 0x40,
        ExecuteWriteCopy = 0x80,
        Guard = 0x100,
        NoCache = 0x200,
        WriteCombine = 0x400
    }
}
