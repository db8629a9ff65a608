/*
 * Two fixed inline byte blocks, a 32-byte Key and an 8-byte Nonce, forming 40 bytes.
 */
namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    internal struct SecureRecord
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x20)]
        public byte[] Key;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Nonce;
    }
}
