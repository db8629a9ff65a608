/*
 * Fixed-layout packet made of byte header fields, an 8-byte inline payload, three int values and a
 * trailing byte.
 */
namespace AircraftSystems
{
    using System.Runtime.InteropServices;

    internal struct MotionPacket
    {
        public byte Mode;
        public byte Command;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
        public byte[] Payload;
        public byte Checksum;
        public byte Status;
        /// <summary>
        /// Under the default sequential layout, 12 bytes come before Position, so it sits at offset
        /// 12, Velocity at 16, Acceleration at 20 and Trailer at 24, and the marshaled size pads to
        /// 28.
        /// </summary>
        public int Position;
        public int Velocity;
        public int Acceleration;
        public byte Trailer;
    }
}
