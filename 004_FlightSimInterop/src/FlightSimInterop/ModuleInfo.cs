/*
 * Packed record of a module's 48-character name and description followed by six 32-bit unsigned
 * values.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ModuleInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        public string Name;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        public string Description;

        /// <summary>
        /// With Pack = 1 the six uint fields fill 24 contiguous bytes right after the two strings.
        /// </summary>
        public uint Size;
        public uint Capacity;
        public uint Flags;
        public uint Checksum;
        public uint Timestamp;
        public uint Crc;
    }
}
