/*
 * Packed major, minor and build numbers, each an unsigned 32-bit field, for 12 bytes in total.
 */
using System;
using System.Runtime.InteropServices;

namespace Dispatch
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct ProtocolVersion
    {
        public UInt32 Major;
        public UInt32 Minor;
        public UInt32 Build;
    }
}
