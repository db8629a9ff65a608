/*
 * Packed eight-byte header: version, type, 16-bit length and sequence, channel and priority, with
 * no padding between them.
 */
using System.Runtime.InteropServices;

namespace AlteLin
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct RawHeader
    {
        public byte Version;
        public byte Type;
        public ushort Length;
        public ushort Sequence;
        public byte Channel;
        public byte Priority;
    }
}
