/*
 * Flag set of memory protection options with one bit each: the first eight fill the low byte,
 * while Guard, NoCache and WriteCombine use the next.
 */
using System;
namespace App.Serialization
{
    using System;

    [Flags]
    enum MemoryProtection : uint
    {
        /// <summary>
        /// NoAccess is bit 0 rather than zero, so no member names the value 0 that default yields.
        /// </summary>
        NoAccess = 0b_00000000_00000000_00000000_00000001,
        Readonly = 0b_00000000_00000000_00000000_00000010,
        ReadWrite = 0b_00000000_00000000_00000000_00000100,
        WriteCopy = 0b_00000000_00000000_00000000_00001000,
        Execute = 0b_00000000_00000000_00000000_00010000,
        ExecuteRead = 0b_00000000_00000000_00000000_00100000,
        ExecuteReadWrite = 0b_00000000_00000000_00000000_01000000,
        ExecuteWriteCopy = 0b_00000000_00000000_00000000_10000000,
        Guard = 0b_00000000_00000000_00000001_00000000,
        NoCache = 0b_00000000_00000000_00000010_00000000,
        WriteCombine = 0b_00000000_00000000_00000100_00000000,
    }
}
