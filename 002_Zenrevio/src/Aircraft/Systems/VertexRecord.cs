/*
 * Byte-packed 20-byte record: three float coordinates, then a signed and an unsigned 32-bit
 * integer.
 */
using System.Runtime.InteropServices;

namespace Aircraft_Systems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct VertexRecord
    {
        public float X;
        public float Y;
        public float Z;
        public int IntData;
        public uint UIntData;
    }
}
