/*
 * Packed record of a version header, eight 32-bit values, two time blocks, three 16-bit codes and
 * two fixed 256-byte arrays, with no padding between fields.
 */
namespace AircraftSystems {
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct DataBlock {
        public VersionInfo Header;
        public uint Id;
        public uint Size;
        public uint Count;
        public uint Seed;
        public uint Checksum;
        public uint Marker;
        public uint Stamp;
        public uint Limit;
        public SystemTimeBlock Primary;
        public SystemTimeBlock Secondary;
        public ushort Code1;
        public ushort Code2;
        public ushort Code3;
        /// <summary>
        /// Marshaled inline as exactly 256 bytes; a default-constructed struct holds null here.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Payload;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Trailer;
    }
}
