/*
 * Packed frame header of 26 bytes: four 32-bit words, three 16-bit words and four single bytes, in
 * declared order with no padding between them.
 */
namespace FlightSimBridge
{
    using System;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct FrameHeader
    {
        public UInt32 Sequence;
        public UInt32 Timestamp;
        public UInt32 PayloadLength;
        public UInt32 Checksum;
        public UInt16 Version;
        public UInt16 Flags;
        public UInt16 Status;
        public Byte Kind;
        public Byte Priority;
        public Byte Channel;
        public Byte Reserved;
    }
}
