/*
 * A fixed packet marshalled as 57 bytes: a 55-byte inline payload, then two single bytes.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct FramePacket
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
        public byte[] Payload;

        public byte Checksum;

        public byte Terminator;
    }
}
