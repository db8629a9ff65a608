/*
 * Interop struct with sequential layout: seven one-byte fields at offsets 0 to 6, a 13-byte inline
 * Label at 7 to 19, then Code at 20 and Size at 24, for 28 bytes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    internal struct ItemState
    {
        /// <summary>
        /// U1 marshals each of the seven flag bytes as one unsigned byte.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public byte IsEnabled;

        [MarshalAs(UnmanagedType.U1)]
        public byte IsVisible;

        [MarshalAs(UnmanagedType.U1)]
        public byte IsLocked;

        [MarshalAs(UnmanagedType.U1)]
        public byte IsSelected;

        [MarshalAs(UnmanagedType.U1)]
        public byte IsHidden;

        [MarshalAs(UnmanagedType.U1)]
        public byte IsReadOnly;

        [MarshalAs(UnmanagedType.U1)]
        public byte IsDirty;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
        public byte[] Label;

        [MarshalAs(UnmanagedType.I4)]
        public int Code;

        [MarshalAs(UnmanagedType.I4)]
        public int Size;
    }
}
