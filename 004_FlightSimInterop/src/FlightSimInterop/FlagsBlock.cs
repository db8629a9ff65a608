/*
 * Plain struct of seven one-byte flags, a 13-byte payload and two 32-bit counts, marshaled field
 * by field in declared order.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    internal struct FlagsBlock
    {
        [MarshalAs(UnmanagedType.U1)]
        public byte IsEnabled;

        [MarshalAs(UnmanagedType.U1)]
        public byte IsActive;

        [MarshalAs(UnmanagedType.U1)]
        public byte IsLocked;

        [MarshalAs(UnmanagedType.U1)]
        public byte IsVisible;

        [MarshalAs(UnmanagedType.U1)]
        public byte IsValid;

        [MarshalAs(UnmanagedType.U1)]
        public byte IsDirty;

        [MarshalAs(UnmanagedType.U1)]
        public byte IsReady;

        /// <summary>
        /// Seven flag bytes plus these 13 make 20 bytes, so CountA starts at offset 20, already
        /// four-byte aligned, giving 28 bytes in all.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
        public byte[] Payload;

        [MarshalAs(UnmanagedType.I4)]
        public int CountA;

        [MarshalAs(UnmanagedType.I4)]
        public int CountB;
    }
}
