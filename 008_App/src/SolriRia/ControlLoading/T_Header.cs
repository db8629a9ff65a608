/*
 * A six-byte header of three 16-bit fields at offsets 0, 2 and 4, placed at offset 0 of each
 * record here.
 */
using System;
using System.Runtime.InteropServices;

namespace SolriRia.ControlLoading
{
    [StructLayout(LayoutKind.Explicit, Size = 6)]
    [Serializable]
    public struct T_Header
    {
        [FieldOffset(0)]
        public Int16 ID;
        [FieldOffset(2)]
        public Int16 Version;
        [FieldOffset(4)]
        public Int16 Size;
    }
}
