/*
 * Groups request, definition and object ids as three packed unsigned 32-bit values, 12 bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    struct RequestIds
    {
        public UInt32 RequestId;
        public UInt32 DefineId;
        public UInt32 ObjectId;
    }
}
