/*
 * Packed 57-byte record: a 55-byte payload, then one flags byte and one checksum byte.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct DataPacket
    {
        /// <summary>
        /// The array must hold exactly 55 elements when the struct is marshaled to native memory.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
        public byte[] Payload;

        public byte Flags;

        public byte Checksum;
    }
}
