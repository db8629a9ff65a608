/*
 * Memory protection bits, each a distinct power of two from 1 to 1024, so they can be combined;
 * ReadWrite | Guard is 260.
 */
using System;

[Flags]
internal enum MemoryProtection : uint
{
    NoAccess = 1U,
    Readonly = 2U,
    ReadWrite = 4U,
    WriteCopy = 8U,
    Execute = 16U,
    ExecuteRead = 32U,
    ExecuteReadWrite = 64U,
    ExecuteWriteCopy = 128U,
    Guard = 256U,
    NoCache = 512U,
    WriteCombine = 1024U
}
