/*
 * Lays out a prefix, payload and suffix with no padding; with T as ushort the marshaled size is
 * 4+2+4=10 bytes, not 12.
 */
using System.Runtime.InteropServices;

namespace AlteLin
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PackedRecord2<T>
    {
        public uint Prefix;
        public T Payload;
        public uint Suffix;

        public PackedRecord2(uint prefix, T payload, uint suffix)
        {
            Prefix = prefix;
            Payload = payload;
            Suffix = suffix;
        }
    }
}
