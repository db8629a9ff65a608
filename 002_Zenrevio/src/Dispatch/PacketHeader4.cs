/*
 * Packed 8-byte header: ushort Id, two shorts, then Mode and Status bytes.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PacketHeader4
    {
        public ushort Id;

        public short Offset;

        public short Delta;

        public byte Mode;

        public byte Status;
    }
}
