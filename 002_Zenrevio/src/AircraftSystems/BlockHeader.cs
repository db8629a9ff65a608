/*
 * Six-byte header of three 16-bit fields: ID at offset 0, Version at 2 and Size at 4, with
 * explicit offsets leaving no padding.
 */
namespace AircraftSystems {
    [System.Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 6)]
    public struct BlockHeader {
        [System.Runtime.InteropServices.FieldOffset(0)]
        public short ID;
        [System.Runtime.InteropServices.FieldOffset(2)]
        public short Version;
        [System.Runtime.InteropServices.FieldOffset(4)]
        public short Size;
    }
}
