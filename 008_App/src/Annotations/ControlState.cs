/*
 * Eleven-byte control record whose layout is fixed by explicit offsets and Size = 11, so it maps
 * byte for byte onto a raw buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace Annotations
{
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 11)]
    public struct ControlState
    {
        /// <summary>
        /// U1 marshals each bool as one byte; the default four-byte BOOL would overrun these
        /// one-byte offsets.
        /// </summary>
        [FieldOffset(0)][MarshalAs(UnmanagedType.U1)] public bool StartSystem;
        [FieldOffset(1)][MarshalAs(UnmanagedType.U1)] public bool SetMainReference;
        [FieldOffset(2)][MarshalAs(UnmanagedType.U1)] public bool SetTrimReference_Plus;
        [FieldOffset(3)][MarshalAs(UnmanagedType.U1)] public bool SetTrimReference_Min;
        [FieldOffset(4)][MarshalAs(UnmanagedType.U1)] public bool Reset_Trim;
        [FieldOffset(5)][MarshalAs(UnmanagedType.U1)] public bool Shocking;
        [FieldOffset(6)][MarshalAs(UnmanagedType.U1)] public bool Reset_Drive;
        [FieldOffset(7)][MarshalAs(UnmanagedType.U1)] public bool AutoPilotOn;
        [FieldOffset(8)] public byte resByte;
        /// <summary>
        /// The short fills offsets 9 and 10, ending exactly at the declared size of 11.
        /// </summary>
        [FieldOffset(9)] public short resWord;
    }
}
