/*
 * A fixed six-byte serializable record of three 16-bit values at byte offsets 0, 2 and 4, laid out
 * explicitly so its marshalled form is exactly these fields with no padding.
 */
using System;
using System.Runtime.InteropServices;

namespace Annotations 
    {
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 6)]
    public struct ControlStatus {
        [FieldOffset(0)]
        public Int16 ID;
        [FieldOffset(2)]
        public Int16 Version;
        [FieldOffset(4)]
        public Int16 Size;
        }
    }
