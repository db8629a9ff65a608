/*
 * Three 16-bit fields at fixed offsets 0, 2 and 4 fill exactly six bytes; both servo message
 * structs embed this header at offset 0.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Aircraft_Systems
{
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 6)]
    public struct MessageHeader
    {
        [FieldOffset(0)]
        public short ID;
        [FieldOffset(2)]
        public short Version;
        [FieldOffset(4)]
        public short Size;
    }
}
