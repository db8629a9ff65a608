/*
 * Holds two status bytes followed by inline byte arrays of 7, 10 and 6 elements, which is 2 + 7 +
 * 10 + 6 = 25 bytes when marshaled.
 */
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
    struct CompactRecord
    {
        public byte MasterStatus;
        public byte SystemStatus;

        /// <summary>
        /// Each ByValArray field marshals inline as exactly SizeConst bytes, so these arrays fix
        /// the record length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public byte[] AbsMinimum;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] FcuDisplay;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] EdInvDisplay;

    };
}
