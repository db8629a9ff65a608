/*
 * Holds a one-bit tag flag enum and a header block whose two byte arrays are marshaled inline at
 * fixed lengths.
 */
using System;

namespace AircraftSystems
{
    [System.Flags]
    internal enum TagFlags2 : int
    {
        DEFAULT = 0,
        TAGGED = 1,
    }

    internal struct HeaderBlock
    {
        /// <summary>
        /// Marshaling expects Payload to hold exactly 250 bytes and Signature exactly 4; an array
        /// of any other length makes it fail.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 250)]
        public byte[] Payload;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Signature;

        public ushort Version;
        public ushort Length;
        public byte Status;
        public ushort Checksum;
    }
}
