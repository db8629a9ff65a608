/*
 * Combinable protection flags, one bit each from 1 to 1024; no member is zero, so
 * default(MemoryProtection) has no name.
 */
namespace FlightSimInterop
{
    using System;

    [Flags]
    internal enum MemoryProtection : uint
    {
        NoAccess = 1u,
        Readonly = 2u,
        ReadWrite = 4u,
        WriteCopy = 8u,
        Execute = 16u,
        ExecuteRead = 32u,
        ExecuteReadWrite = 64u,
        ExecuteWriteCopy = 128u,
        Guard = 256u,
        NoCache = 512u,
        WriteCombine = 1024u,
    }
}
