/*
 * Protection flags stored in a uint, each a single bit from 0x01 to 0x400, so several can be
 * combined with bitwise OR.
 */
using System;
namespace App.Codec
{
    [Flags]
    enum MemoryProtection : uint
    {
        NoAccess = 0x01,
        Readonly = 0x02,
        ReadWrite = 0x04,
        WriteCopy = 0x08,
        Execute = 0x10,
        ExecuteRead = 0x20,
        ExecuteReadWrite = 0x40,
        ExecuteWriteCopy = 0x80,
        Guard = 0x100,
        NoCache = 0x200,
        WriteCombine = 0x400
    }
}
