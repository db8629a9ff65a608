/*
 * Marshaled block of seven one-byte state flags, thirteen reserved bytes and two 32-bit integers
 * for offset and size.
 */
using System.Runtime.InteropServices;

namespace AlteLin
{
    struct MarshalFlags
    {
        [MarshalAs(UnmanagedType.U1)]
        public byte IsArmed;
        [MarshalAs(UnmanagedType.U1)]
        public byte IsLocked;
        [MarshalAs(UnmanagedType.U1)]
        public byte IsVisible;
        [MarshalAs(UnmanagedType.U1)]
        public byte IsEnabledFlag;
        [MarshalAs(UnmanagedType.U1)]
        public byte IsSelected;
        [MarshalAs(UnmanagedType.U1)]
        public byte IsDirty;
        [MarshalAs(UnmanagedType.U1)]
        public byte IsActive;
        /// <summary>
        /// Seven flags plus thirteen reserved bytes make twenty, so Offset starts at byte 20 with
        /// no alignment gap; the array must hold exactly 13 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
        public byte[] Reserved;
        [MarshalAs(UnmanagedType.I4)]
        public int Offset;
        [MarshalAs(UnmanagedType.I4)]
        public int Size;
    }
}
