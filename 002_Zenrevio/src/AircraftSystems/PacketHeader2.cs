/*
 * Defines a packed 26-byte header made of four uints, three ushorts and four single bytes.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
    /// <summary>
    /// Pack = 1 removes padding; with default packing the size would be rounded up to 28.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PacketHeader2
    {
        public uint Timestamp;
        public uint Id;
        public uint SequenceNumber;
        public uint Checksum;
        public ushort Width;
        public ushort Height;
        public ushort Depth;
        public byte Kind;
        public byte Level;
        public byte Mode;
        public byte Tag;
    }
}
