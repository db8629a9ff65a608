/*
 * Record without Pack, so default alignment applies: Payload takes 250 bytes and Checksum 4, then
 * Length sits at offset 254, Sequence at 256 and Channel at 258, followed by one padding byte,
 * with Crc at 260, 262 bytes in all.
 */
namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
    internal struct DataBlock
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=250)]
        public byte[] Payload;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public byte[] Checksum;
        public ushort Length;
        public ushort Sequence;
        public byte Channel;
        public ushort Crc;
    }
}
