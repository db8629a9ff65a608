/*
 * Three header bytes for code, index and length, followed by an inline eight-byte buffer.
 */
namespace AircraftSystems
{
    using System.Runtime.InteropServices;

    internal struct StatusBlock2
    {
        public byte Code;
        public byte Index;
        public byte Length;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Buffer;
    }
}
