/*
 * Four bytes packed with no padding, so the struct is exactly four bytes with Byte0 first in
 * memory.
 */
namespace AircraftSystems {
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct ByteQuad {
        public byte Byte0;
        public byte Byte1;
        public byte Byte2;
        public byte Byte3;
    }
}
