/*
 * Packs twelve header fields into 22 bytes: four ushorts, three shorts, two bytes and three
 * ushorts, so Header10 lands at offset 16 with no alignment padding.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct RecordHeader2
    {
        public ushort Header1;
        public ushort Header2;
        public ushort Header3;
        public ushort Header4;
        public short Header5;
        public short Header6;
        public short Header7;
        public byte Header8;
        public byte Header9;
        public ushort Header10;
        public ushort Header11;
        public ushort Header12;
    }
}
