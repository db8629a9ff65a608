/*
 * Fixed-size configuration record for unmanaged marshalling: three single-byte fields, an 8-byte
 * Id, a 16-byte Key and seven 128-byte data areas.
 */
using System.Runtime.InteropServices;

namespace App.Codec
{
    /// <summary>
    /// Structs default to sequential layout, and every field is byte-sized, so this marshals to 3 +
    /// 8 + 16 + 7 × 128 = 923 bytes.
    /// </summary>
    internal struct ConfigurationBlock
    {
        public byte Mode;
        public byte Status;
        public byte Revision;
        /// <summary>
        /// Each ByValArray field must hold an array of exactly its SizeConst length when
        /// marshalled, or the marshaller throws.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Id;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Key;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Data0;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Data1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Data2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Data3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Data4;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Data5;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Data6;
    }
}
