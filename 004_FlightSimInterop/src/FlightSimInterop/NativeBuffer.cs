/*
 * Lays out 57 packed bytes: 55 inline data bytes, then Mode at offset 55 and Code at offset 56.
 */
namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct NativeBuffer
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
        public byte[] Data;
        public byte Mode;
        public byte Code;
    }
}
