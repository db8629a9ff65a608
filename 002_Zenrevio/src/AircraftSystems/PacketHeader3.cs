/*
 * Fixed-layout header made of four single bytes, an 8-byte inline payload, an int sequence number
 * and three trailing bytes.
 */
namespace AircraftSystems
{
    using System;
    using System.Runtime.InteropServices;

    internal struct PacketHeader3
    {
        public byte Version;
        public byte Flags;
        public byte Priority;
        public byte Route;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
        public byte[] Payload;
        /// <summary>
        /// Twelve bytes come before Sequence, so it lands aligned at offset 12; the three trailing
        /// bytes fill offsets 16 to 18, and the marshaled size pads to 20.
        /// </summary>
        public int Sequence;
        public byte Checksum;
        public byte Reserved;
        public byte Status;
    }
}
