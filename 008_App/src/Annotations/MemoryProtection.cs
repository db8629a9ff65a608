/*
 * Each member is one distinct bit from 0x001 to 0x400, stored as uint, so values combine with |
 * and are tested with &, e.g. ReadWrite | Guard = 0x104.
 */
using System;

namespace Annotations 
    {
    [Flags]
    internal enum MemoryProtection : uint {
        NoAccess         = 0x001,
        Readonly         = 0x002,
        ReadWrite        = 0x004,
        WriteCopy        = 0x008,
        Execute          = 0x010,
        ExecuteRead      = 0x020,
        ExecuteReadWrite = 0x040,
        ExecuteWriteCopy = 0x080,
        Guard            = 0x100,
        NoCache          = 0x200,
        WriteCombine     = 0x400,
        }
    }
