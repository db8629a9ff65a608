/*
 * Pairs one header byte with a payload that is marshaled inline as exactly eight bytes.
 */
namespace AircraftSystems
{
    using System.Runtime.InteropServices;

    struct ByteRecord
    {
        public byte Header;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Data;
    }
}
