/*
 * Packs two unsigned 32-bit fields, Low before High, into 8 bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    struct UintPairData
    {
        public UInt32 Low;
        public UInt32 High;
    }
}
